/*
 * Serves an admin page that shows and uploads up to ten product pictures for the item named by the
 * Sortid query value. On each request, Page_Load reads that id into SortId and fills ten labels
 * with image links from display_pic. The files are named {SortId}_ppic.jpg and {SortId}_ppic2.jpg
 * through _ppic10.jpg under kr/product/product_content. The three-argument upload routine checks
 * the posted file's presence, size and extension, and confines the target path to that folder
 * through IsInContentFolder. It then hands saving to LT.upload_image and answers with script
 * alerts. Page_Load must set SortId before any of these build names.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.IO;

public partial class MIS_new_drp_product_list_upload_pic : System.Web.UI.Page
{

    /// <summary>
    /// Filled from the query string on every Page_Load; it is null when Sortid is absent, and
    /// concatenation then gives an empty prefix such as "_ppic.jpg".
    /// </summary>
    string SortId = "";
    system_content ABCContent = new system_content();
    Class_littlehelp LT = new Class_littlehelp();
    SqlCommand sqlCmd = new SqlCommand();

    protected void Page_Load(object sender, System.EventArgs e)
    {
        SortId = Request.QueryString["Sortid"];

        // Only the text before the first pipe reaches the link, so this label shows
        // {SortId}_ppic.jpg; display_pic cuts off the nine other names.
        lbl_pic.Text = display_pic(SortId + "_ppic.jpg|" + SortId + "_ppic2.jpg|" + SortId + "_ppic3.jpg|" + SortId + "_ppic4.jpg|" + SortId + "_ppic5.jpg|" + SortId + "_ppic6.jpg|" + SortId + "_ppic7.jpg|" + SortId + "_ppic8.jpg|" + SortId + "_ppic9.jpg|" + SortId + "_ppic10.jpg");
        lbl_pic2.Text = display_jpg(2);
        lbl_pic3.Text = display_jpg(3);
        lbl_pic4.Text = display_jpg(4);
        lbl_pic5.Text = display_jpg(5);
        lbl_pic6.Text = display_jpg(6);
        lbl_pic7.Text = display_jpg(7);
        lbl_pic8.Text = display_jpg(8);
        lbl_pic9.Text = display_jpg(9);
        lbl_pic10.Text = display_jpg(10);
    }

    private string display_pic(string pic)
    {
        // Input longer than six characters is cut at its first pipe, so it must contain one,
        // otherwise Substring gets -1 and throws. Example: "7_ppic2.jpg|" becomes "7_ppic2.jpg".
        if (pic.Length > 6)
        {
            string picarray = "";


            picarray = pic.Substring(0, pic.IndexOf("|"));
            pic = picarray;

        }


        // Nothing here checks that the file exists, unlike display_img: any non-empty name yields
        // a link and a 100-pixel-high thumbnail.
        if (pic != "")
        {
            string pic_src = HttpUtility.HtmlAttributeEncode("../.." + "/kr/product/product_content/" + pic);
            pic = " <a href=\"" + pic_src + "\" target=\"_blank\"><br><img border=\"1\" src=\"" + pic_src + "\" height=\"100\"></a><br>";
        }
        else
        {
            pic = "";
        }
        return pic;

    }

    protected void btn_upload_Click(object sender, EventArgs e)
    {

    }
    protected string display_jpg(int id)
    {
        // An id of 1 or below omits the number, which matches the first picture's name; the
        // trailing pipe supplies the separator display_pic cuts at.
        return display_pic(SortId + "_ppic" + (id > 1 ? id.ToString() : "") + ".jpg|");
    }
    protected void btn_upload_Click(object sender, EventArgs e, string pic)
    {
        string msg_img;
        //上传图片
        if (pic_upload.FileName == "")
        {
            msg_img = "请选定图档！";
            Response.Write("<script>alert('" + msg_img + "');</script>");
            return;
        }

        string pic_id = SortId + "_" + pic + ".jpg";

        // LT.GetFileSize receives the byte length; any result above 300 rejects the upload before
        // any disk work.
        if (LT.GetFileSize(pic_upload.PostedFile.ContentLength) > 300)
        {
            msg_img = "图片大小超过限制，请压缩后上传";
            Response.Write("<script>alert('" + msg_img + "');</script>");
            return;
        }

        if (pic_upload.FileName.Length > 2)
        {
            int Lenght = pic_upload.FileName.Length;
            int Len = pic_upload.FileName.LastIndexOf(".");

            // The extension is the text after the last dot, lowercased; with no dot, LastIndexOf
            // gives -1 and the whole file name is used.
            string file_type = pic_upload.FileName.Substring((Len + 1), (Lenght - Len - 1)).ToLower().Trim();

            //允许的扩展名
            string file_ext = ".jpg,.gif,.bmp,.png,.jpg";

            // The extension is tested as a substring of the comma-joined list, so "PNG" passes
            // once lowered.
            if (file_ext.IndexOf(pic_upload.FileName.Substring((Len + 1), (Lenght - Len - 1)).ToLower()) == -1)
            {
                msg_img = "上传 " + HttpUtility.JavaScriptStringEncode(file_type) + " 格式非 jpg、gif、bmp、png 图片档";
                Response.Write("<script>alert('" + msg_img + "');</script>");
                return;
            }
            else
            {
                bool err = false;
                string upname;
                if (!Directory.Exists(Server.MapPath("../../" + "/kr/product/product_content/")))
                {
                    Directory.CreateDirectory(Server.MapPath("../../" + "/kr/product/product_content/"));

                }
                if (pic == "ppic")
                {
                    upname = Server.MapPath("../../" + "/kr/product/product_content/" + SortId + "_ppic.jpg");
                }
                else
                {
                    upname = Server.MapPath("../../" + "/kr/product/product_content/" + SortId + "_" + pic + ".jpg");
                }
                // Rejects any name whose resolved directory is not the content folder itself, for
                // example a SortId containing a slash or "..".
                if (!IsInContentFolder(upname, Server.MapPath("../../" + "/kr/product/product_content/")))
                {
                    msg_img = "上传图片时发生错误! 请确认档名是否已经存在";
                    Response.Write("<script>alert('" + msg_img + "');</script>");
                    return;
                }
                // A true return from upload_image marks success; err set to true leads to the
                // success message.
                if (LT.upload_image(pic_upload, upname) == true)
                {
                    err = true;
                }

                if (err == true)
                {
                    msg_img = "已经上传档名为<font color=red><b>" + HttpUtility.JavaScriptStringEncode(pic_id) + "</b></font>、格式为<font color=red><b>" + HttpUtility.JavaScriptStringEncode(file_type) + "</b></font>图片档";
                    Response.Write("<script>alert('" + msg_img + "');</script>");
                    // Reloads the page so Page_Load rebuilds the labels with the new picture.
                    Response.Write("<script>location.href=location.href;</script>");
                }
                else
                {
                    msg_img = "上传图片时发生错误! 请确认档名是否已经存在";
                    Response.Write("<script>alert('" + msg_img + "');</script>");
                    return;
                }
            }
        }
        else
        {
            msg_img = "请选定图档！";
            Response.Write("<script>alert('" + msg_img + "');</script>");
            return;
        }

    }
    private bool IsInContentFolder(string file, string folder)
    {
        // Both paths are normalised to full paths, and the folder also has its trailing separators
        // trimmed, before a case-insensitive comparison; a file in a subfolder fails because its
        // parent differs.
        string dir = Path.GetDirectoryName(Path.GetFullPath(file));
        string baseDir = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        return string.Equals(dir, baseDir, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// These handlers have empty bodies: a click still posts back, so Page_Load runs and re-renders
    /// the labels, but nothing is uploaded or deleted here.
    /// </summary>
    protected void btn_delete_Click1(object sender, EventArgs e)
    {

    }

    protected string display_img(string img)
    {
        string result;
        // Unlike display_pic, this method confirms the file exists on disk first and returns an
        // empty string when it does not.
        string img_src="../../kr/product/product_content/" + img;
        string abs_path_img_src = Server.MapPath(img_src);

        if(File.Exists(abs_path_img_src))
        {
            string img_attr = HttpUtility.HtmlAttributeEncode(img_src);
            result = "<a href=\"" + img_attr + "\" target=\"_blank\"><br><img border=\"1\" src=\"" + img_attr + "\" height=\"100\"></a>";
        }
        else{
            result = "";
        }

        return result;
    }
    protected void btn_upload_Click2(object sender, EventArgs e)
    {

    }

    protected void btn_upload_Click3(object sender, EventArgs e)
    {

    }
    protected void btn_delete_Click2(object sender, EventArgs e)
    {
    }

    protected void btn_delete_Click3(object sender, EventArgs e)
    {
    }

    protected void btn_delete_Click4(object sender, EventArgs e)
    {
    }

    protected void btn_delete_Click5(object sender, EventArgs e)
    {
    }

    protected void btn_delete_Click6(object sender, EventArgs e)
    {
    }

    protected void btn_delete_Click7(object sender, EventArgs e)
    {
    }

    protected void btn_delete_Click8(object sender, EventArgs e)
    {
    }
    protected void btn_delete_Click9(object sender, EventArgs e)
    {
    }

    protected void btn_delete_Click10(object sender, EventArgs e)
    {
    }
    protected void btn_upload_Click4(object sender, EventArgs e)
    {

    }
    protected void btn_upload_Click5(object sender, EventArgs e)
    {

    }
    protected void btn_upload_Click6(object sender, EventArgs e)
    {

    }
    protected void btn_upload_Click7(object sender, EventArgs e)
    {

    }
    protected void btn_upload_Click8(object sender, EventArgs e)
    {

    }
    protected void btn_upload_Click9(object sender, EventArgs e)
    {

    }
    protected void btn_upload_Click10(object sender, EventArgs e)
    {

    }
}
