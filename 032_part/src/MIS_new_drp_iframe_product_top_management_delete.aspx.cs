/*
 * Deletes the top-product rows in drp_weixin_product_top for a posted, comma-separated list of
 * product codes within one weixin_group. Page_Load reads the group from the request and calls
 * get_weixin_group only when the group is non-empty. get_weixin_group trims one leading and one
 * trailing comma using Left and Right, then builds one batch of DELETE statements with single
 * quotes doubled. It runs the batch through MyConn.ExecSQL and writes a script that alerts and
 * sends the parent frame to product_top_management.aspx.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class MIS_new_drp_iframe_product_top_management_delete : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlForm form1;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        string weixin_group = Request["weixin_group"]; 
        // Appending "" turns a null parameter into "", so a missing group is treated like an empty
        // one.
        if (weixin_group + "" != "") 
        { 
            get_weixin_group(weixin_group); 
        } 
    }



    private void get_weixin_group(string weixin_group)
    {
        HtmEndNameSpace.HtmEnd MyEnd = new HtmEndNameSpace.HtmEnd();
        DbConnNameSpace.DbConn MyConn = new DbConnNameSpace.DbConn();

        //产品代码
        string band_product_delete = Request.Form["band_product_delete"];

        string band_product_nodelete = Request.Form["band_product_delete"];


        // Only one comma is removed at each end; for example ",A,B," becomes "A,B," here and "A,B"
        // after the next check.
        if (band_product_delete + "" != "" && Left(band_product_delete , 1) == ",")
        {
            band_product_delete = Right(band_product_delete, band_product_delete.Length - 1);
        }

        if (band_product_delete + "" != "" && Right(band_product_delete, 1) == ",")
        {
            band_product_delete = Left(band_product_delete, band_product_delete.Length - 1);
        }

        if ( band_product_delete + "" != "")
        {
            string MyRow = "";
            string safe_group = weixin_group.Replace("'", "''");
            // Doubled commas such as "A,,B" still yield a DELETE with an empty product_code.
            foreach (string ty in band_product_delete.Split(','))
            {
                // Each statement ends with ";" so the concatenated string runs as one batch.
                string tempstr = "delete from drp_weixin_product_top where product_code='" + ty.Replace("'", "''") + "' and weixin_group='" + safe_group + "';";
                MyRow = MyRow + tempstr;

            }
            MyConn.ExecSQL(MyRow);		//执行数据库写入数据命令

            // The script is written only when codes were posted; otherwise the response carries no
            // script.
            Response.Write("<script type=\"text/javascript\" language=\"javascript\">");
            Response.Write("alert('删除成功！');");
            Response.Write("parent.location.href='product_top_management.aspx';");
            Response.Write("</script>");

        }
    }

    /***************处理页面表单可能出错的情况**及截取长度***************/ 
    private string Left(string param, int length)
    { 
        string result = "";
        if (param.Length > 0) 
        { 
            // An empty param returns ""; a length larger than param makes Substring throw
            // ArgumentOutOfRangeException.
            result = param.Substring(0, length);
        } 
        return result; 
    } 
     
    /***************处理页面表单可能出错的情况**及截取长度***************/ 
    private string Right(string param, int length) 
    { 
        string result = "";
        if (param.Length > 0) 
        { 
            // Takes the last length characters; for example Right("A,B,", 1) gives ",".
            result = param.Substring(param.Length - length, length); 
        } 
        return result; 
    } 
}
