/*
 * Reads three rows of all_around_information, keyed by interid, over one connection that Page_Load
 * opens and closes. Row 100024 gives link text and row 100027 gives the link address, which
 * together fill a label. Row 100031 holds HTML whose quoted src value becomes the logo image URL.
 * Each reader is closed before the next command runs.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public class index : System.Web.UI.Page
{
    protected System.Web.UI.WebControls.Image CompanyLogo;
    protected Label AllAroundInfo100024_1;
    protected HtmlForm form1;

    protected string info_content_100024;
    protected string info_content_100027;

    /// <summary>
    /// Returns an unopened connection built from the connString app setting; the caller must open
    /// and close it.
    /// </summary>
    public SqlConnection GetConnection()
    {
        string conString = ConfigurationManager.AppSettings["connString"];
        SqlConnection myCon = new SqlConnection(conString);
        return myCon;
    }


    protected void Page_Load(object sender, EventArgs e)
    {
        SqlConnection conn = GetConnection();
        conn.Open();
        string sqlText = "select info_content_0 from all_around_information where interid='100024'";
        SqlCommand sqlCommand = new SqlCommand(sqlText, conn);
        SqlDataReader rdr = sqlCommand.ExecuteReader();
        if (rdr.HasRows)
        {
            rdr.Read();
            info_content_100024 = rdr["info_content_0"].ToString();
        }
        // Closing here is needed because a connection takes only one open reader by default, so
        // the next ExecuteReader would throw.
        rdr.Close();

        string sqlText100027 = "select info_content_0 from all_around_information where interid='100027'";
        SqlCommand sqlCommand100027 = new SqlCommand(sqlText100027, conn);
        SqlDataReader rdr100027 = sqlCommand100027.ExecuteReader();
        if (rdr100027.HasRows)
        {
            rdr100027.Read();
            info_content_100027 = rdr100027["info_content_0"].ToString();
            rdr100027.Close();
            // Set only when row 100027 exists; a missing 100024 row leaves null text, which
            // concatenates as empty, giving an anchor with no visible text.
            AllAroundInfo100024_1.Text = "<a href=\"" + info_content_100027 + "\"  target=\"_blank\" style=\"text-decoration:none;cursor:pointer;\">" + info_content_100024 + "</a>";

        }
        else
        {
            rdr100027.Close();
        }
        string sqlText100031 = "select info_content_1 from all_around_information where interid='100031'";
        SqlCommand sqlCommand100031 = new SqlCommand(sqlText100031, conn);
        SqlDataReader rdr100031 = sqlCommand100031.ExecuteReader();
        if (rdr100031.HasRows)
        {
            rdr100031.Read();
            string info_content_100031 = rdr100031["info_content_1"].ToString();
            rdr100031.Close();
            // For example, <img src="logo.png"> yields group 1 = logo.png.
            System.Text.RegularExpressions.Match picSrcMatch = System.Text.RegularExpressions.Regex.Match(info_content_100031, "src=[\"|']([^\"|']*)[\"|']");
            string picSrc = picSrcMatch.Groups[1].Value;
            CompanyLogo.ImageUrl = picSrc;

        }

        conn.Close();

    }
}
