/*
 * Shows the top-level product categories from scm_product_sort in a repeater and lets a user with
 * the needed permission upload an image for one category. Page_Load builds the page chrome, loads
 * the current user's profile from the cookie user name, checks the permission and rebinds the
 * category list on every request. The upload button handler runs after Page_Load on postback. It
 * checks the file's extension and size and saves it under /Files/upload/image/ with a random
 * hashed name, makes a 200px-wide thumbnail for wider images, then writes the stored file name
 * into the selected category's content_ntext_0 column.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.IO;
using Microsoft.Win32;
using System.Text;
using System.Web.Security;
using System.Security.Cryptography;

using DbConnNameSpace;
using AllAroundinfoNameSpace;


using HtmEndNameSpace;
using BackGroundNameSpace;
using ImageThumbnailNamespace;
using FilterWordNameSpace;
using UserPopedomNameSpace;


public partial class MIS_new_drp_out_order_product_sort_setup : System.Web.UI.Page
{
    protected string index_top_content = "";
    protected string search_result_up_content = "";
    protected string search_result_up_content2 = "";
    protected string search_result_down_content = "";

    /// <summary>
    /// Read once when the page object is built, so it is empty when the cookie is absent; Page_Load
    /// passes it to get_user_info to fill the other user fields.
    /// </summary>
    protected string user_username = HttpContext.Current.Request.Cookies["oabusyusername"] != null ? HttpContext.Current.Request.Cookies["oabusyusername"].Value : "";
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// Default assistant position code; get_user_info puts this value back whenever the user's row
    /// has an empty assistant code.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "";

    protected string table_info = "";
    protected string contact_flow_id = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        BackGround z_BackGround = new BackGround();
        index_top_content = z_BackGround.Index_top("微信管理", "当前位置：DRP->&nbsp;立即下单类别图片", "8744", "", "");
        string search_choose_condition = "";
        search_result_up_content = z_BackGround.Search_result_up("立即下单类别图片", search_choose_condition);
        search_result_up_content2 = z_BackGround.Search_result_up("该类别产品不显示的区域和客户", search_choose_condition);
        search_result_down_content = z_BackGround.Search_result_down();


        FilterWord z_FilterWord = new FilterWord();

        HtmEnd z_HtmEnd = new HtmEnd();

        get_user_info(user_username);

        UserPopedom z_UserPopedom = new UserPopedom();
        int user_popedom = z_UserPopedom.Get_userpopedom("23.102144");
        int no_popedom = 0;
        // Any permission level of 1 or more counts as granted; 0 or below shows the no-permission
        // message.
        if (user_popedom >= 1)
        {
            no_popedom = 1;
        }

        if (no_popedom < 1)
        {
            z_HtmEnd.GetHtmEnd("无权限，请先开通23.102144上传类别图片权限！");
        }

        // Runs on postbacks too, so the repeater and tr_num are rebuilt before the upload click
        // handler runs.
        searchOrders();

        if (IsPostBack)
        {
            string submit_str = Request.Form["submit_str"];
        }
    }

    private void searchOrders()
    {
        DbConn z_DbConn = new DbConn();

        string strQuery = "";

        AllAroundinfo z_AllAroundinfo = new AllAroundinfo();
        string show_8744 = z_AllAroundinfo.Get_allaroundinfo(100245,0);//类别维护里不显示的标记
        // Only the exact setting value "是" selects item class '03'; any other value, including
        // empty, selects '02'. Both queries keep only rows that are not deleted, in use and at
        // level 1.
        if (show_8744 == "是")
        {

            strQuery = "select id,Y_InterID,y_fullname,content_ntext_0,y_showing from scm_product_sort where Y_Deleted='0' and Y_Using='0' and Y_ItemClassID='03' and Y_Level=1";
        }
        else
        {
            strQuery = "select id,Y_InterID,y_fullname,content_ntext_0,y_showing from scm_product_sort where Y_Deleted='0' and Y_Using='0' and Y_ItemClassID='02' and Y_Level=1";
        }
        DataSet ds = z_DbConn.GetDataSet(strQuery, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        // The row count is written to a hidden field so the page markup can read it.
        tr_num.Value = dt.Rows.Count.ToString();

        Repeater1.DataSource = dt;
        Repeater1.DataBind();


    }

    private void get_user_info(string username)
    {
        // SqlQuote doubles single quotes and turns null into an empty string before the name is
        // placed in the query.
        string sql = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + SqlQuote(username) + "'";

        DbConn z_DbConn = new DbConn();
        DataSet ds = z_DbConn.GetDataSet(sql, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            user_name = dt.Rows[0]["name"].ToString();
            user_dept = dt.Rows[0]["userdept"].ToString();
            user_position_all_code = dt.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = dt.Rows[0]["assist_position_all_code"].ToString();
            // Appending "CS" and comparing with "CS" is true only for an empty string, which is
            // also what ToString gives for a DBNull column.
            if (user_assist_position_all_code + "CS" == "CS")
            { user_assist_position_all_code = "jalnevik2015"; }
        }
    }

    protected void Repeater1_ItemDataBound(Object sender, RepeaterItemEventArgs e)
    {
        // Header, footer and separator items are skipped; only data rows are handled.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            e.Item.FindControl("show_inputor_td");
        }
    }

    /// <summary>
    /// Returns the attribute text " checked" when the value is exactly "1"; any other value, null
    /// included, gives a single space.
    /// </summary>
    protected string checked_value(string i)
    {
        if (i == "1")
        {
            return " checked";
        }
        else
        {
            return " ";
        }
    }

    protected void btn_upload_Click(object sender, EventArgs e)
    {
        bool isAllowSave = false;
        if (pic_upload.HasFile)
        {
            // GetExtension keeps the leading dot, so "Photo.PNG" becomes ".png", which is the form
            // IsImage compares against.
            string extensiom = Path.GetExtension(pic_upload.FileName).ToLower();//获取上传文件的扩展名 
            isAllowSave = IsImage(extensiom); //判断文件格式是否被允许 *可用白名单或者黑名单判断方式
            if (isAllowSave)   //如果符合上传文件的格式类型
            {
                // ContentLength is in bytes, so files of 300000 bytes or more are refused.
                if (pic_upload.PostedFile.ContentLength < 300000) //限制文件大小小于300kb
                {
                    HtmEnd z_HtmEnd = new HtmEnd();

                    string menuName = sort_id.Value;
                    // Same empty-string test as in get_user_info; sort_id is the hidden field
                    // holding the chosen category id.
                    if (menuName + "CS" == "CS")
                    {
                        z_HtmEnd.GetHtmEnd("请先选择成品类型，再上传图片！");
                    }

                    string th_pic_url = "";
                    string image_path = "/Files/upload/image/";
                    if (!Directory.Exists(Server.MapPath(image_path)))//判断是否被文件夹是否存在
                    {
                        Directory.CreateDirectory(Server.MapPath(image_path));//创建文件夹
                    }
                    // Each call draws a new random salt, so the two names built here normally
                    // differ and the thumbnail does not overwrite the original file.
                    string filestr = this.CreatePasswordHash(pic_upload.FileName, 4) + extensiom;//获取文件名

                    th_pic_url = filestr;
                    string filestr_th = this.CreatePasswordHash(pic_upload.FileName, 4) + extensiom;//缩略图的文件名

                    string images_url = image_path + filestr;
                    string images_th_url = image_path + filestr_th;
                    string serverimagesurl = Server.MapPath(images_url);
                    string serverimages_th_url = Server.MapPath(images_th_url);
                    pic_upload.PostedFile.SaveAs(serverimagesurl);//保存文件到指定的地址  

                    // The saved file is loaded back only to read its pixel width.
                    System.Drawing.Image image1 = System.Drawing.Image.FromFile(serverimagesurl);
                    int image1Width = System.Convert.ToInt32(image1.Width);

                    // For example, a 640px-wide image gets a 200px-wide thumbnail and the
                    // thumbnail name is stored, while an image 200px wide or narrower keeps its
                    // original name.
                    if (image1Width > 200)  //宽度超过200px时生成缩略图
                    {
                        ImageThumbnail thumbnailObj = new ImageThumbnail(serverimagesurl);
                        thumbnailObj.ReducedImageWidth(200, serverimages_th_url);

                        // Disposes the thumbnail object's source image once the reduced copy has
                        // been written.
                        thumbnailObj.ResourceImage.Dispose();

                        th_pic_url = filestr_th;
                    }


                    image1.Dispose();

                    //图片上传成功
                    pic.Src = images_url;
                    lbl_pic.Text = "";

                    // The preview shows the original file, but the database gets the thumbnail
                    // name whenever one was made.
                    save_date(th_pic_url, menuName);
                }
                else
                {
                    pic.Src = "";
                    lbl_pic.Text = "文件大小超出300KB！请重新选择！";
                }
            }
            else
            {
                pic.Src = "";
                lbl_pic.Text = "要上传的文件类型不对！请重新选择！";
            }

        }
        else
        {
            pic.Src = "";
            lbl_pic.Text = "请选择要上传的图片！";
        }
    }

    private void save_date(string picName, string menuName)
    {
        DbConn z_DbConn = new DbConn();

        // Only the bare file name is stored, without the /Files/upload/image/ folder, and both
        // values pass through SqlQuote.
        string sql = "update scm_product_sort set content_ntext_0='" + SqlQuote(picName) + "' where id='" + SqlQuote(menuName) + "';";
        z_DbConn.ExecSQL(sql);
    }

    private static string SqlQuote(string value)
    {
        // For example, O'Neil becomes O''Neil, so the quote stays inside the SQL string literal.
        return value == null ? "" : value.Replace("'", "''");
    }

    /// <summary>
    /// 判断文件上传类型是否允许，可以添加不允许的类型
    /// （jpg|gif|bmp|png）
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public bool IsImage(string str)
    {
        bool isAllow = false;
        string strc = str.ToLower();
        // Matching is exact after lowercasing, so ".jpeg" or ".tif" are refused.
        string[] limitedExt = { ".jpg", ".gif", ".bmp", ".png" };
        foreach (string exc in limitedExt)
        {
            if (strc == exc)
            {
                isAllow = true;
                break;
            }
        }
        return isAllow;
    }

  

    /// <summary>
    /// 创建加盐处理（） 随机产生加密盐值
    /// </summary>
    /// <param name="saltLenght">盐值最大长度</param>
    /// <returns>返回加密盐值</returns>
    public string CreateSalt(int saltLenght)
    {
        //1.定义创建随机数对象
        RNGCryptoServiceProvider rngProvider = new RNGCryptoServiceProvider();
        //定义保存盐的字节数组
        Byte[] byteSalts = new Byte[saltLenght];
        //创建随机生产盐
        rngProvider.GetBytes(byteSalts);
        // Base64 of n bytes gives 4·ceil(n/3) characters, so the length of 4 used by the upload
        // handler gives an 8-character salt.
        return Convert.ToBase64String(byteSalts);
    }

    /// <summary>
    /// 创建加密哈希亚后的密码
    /// </summary>
    /// <param name="pwd">用户密码</param>
    /// <param name="saltLenght">盐值长度</param>
    /// <returns></returns>
    public string CreatePasswordHash(string pwd, int saltLenght)
    {
        string strSaltTemp = CreateSalt(saltLenght);
        string strTemp = pwd + strSaltTemp;
        // The SHA1 result is 40 upper-case hex characters; it is lowercased and cut to its first
        // 16 for use as a file name.
        string strHash = FormsAuthentication.HashPasswordForStoringInConfigFile(strTemp, "sha1");
        strHash = strHash.ToLower().Substring(0, 16);
        return strHash;
    }

    /// <summary>
    /// Substring throws ArgumentOutOfRangeException when length is greater than the string's
    /// length.
    /// </summary>
    private string Left(string param, int length)
    {
        //left 类似于access的取前几位字符的用法  

        string result = param.Substring(0, length);

        return result;
    }

    /// <summary>
    /// Takes the last length characters, e.g. Right("abcdef", 2) gives "ef"; a length above the
    /// string's length throws.
    /// </summary>
    private string Right(string param, int length)
    {
        //right ,类似于access的num
        string result = param.Substring(param.Length - length, length);
        return result;
    }



}
