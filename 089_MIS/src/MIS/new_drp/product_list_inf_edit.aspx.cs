/*
 * Code-behind for a page that edits one product promotion record. Each request takes the user from
 * the "uInf" cookie or the session, redirects to the login check page when there is none, reads
 * the user's CODE into Group_Code and checks access to menu 1400020. On first load with a
 * PROMOTION_CODE query value, fn_LoadMyInf fills the form and the four picture controls from
 * myPub's dataset, then fn_getWeixinGroupProduct reads a price for the loaded product code. The
 * upload handlers check an image, save it in a year-month folder and put its relative path into a
 * picture control and its label. fn_Update_Promition_Inf checks the form and passes its values,
 * with Group_Code and login_id, to myPubSQL and myPub to write the change.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.IO;

public partial class MIS_new_drp_product_list_inf_edit : System.Web.UI.Page
{
    /// <summary>
    /// Source of the connection strings, through OpenLink and CloseLink, and of the isAppAuth
    /// access check used below.
    /// </summary>
    clsConfig myPageConfig = new clsConfig();
    /// <summary>
    /// Shared helper whose calls build ds_pub for loading and run the update statement.
    /// </summary>
    ClsPublicFun myPub = new ClsPublicFun();

    /// <summary>
    /// Allowed extensions, each followed by a comma. fn_uploadImg searches for the lowercased
    /// extension plus a comma, so ".PNG" becomes ".png," and matches, while ".jp" becomes ".jp,"
    /// and does not match ".jpg,".
    /// </summary>
    string fileType = ".jpg,.gif,.png,.bmp,";
    string login_id = "";
    string login_name = "";
    /// <summary>
    /// Mode string passed to OpenLink and CloseLink; set to "OpenFromSqlQuery" just before each
    /// query.
    /// </summary>
    string Handel_Mode = "";
    /// <summary>
    /// Read from the query string on every request, postbacks included, so the update step has it.
    /// </summary>
    string PROMOTION_CODE = "";

    /// <summary>
    /// The logged-in user's CODE from mis_new_user_inf, later passed to the promotion edit
    /// statement.
    /// </summary>
    string Group_Code = "";

    public string index_top_content = "";
    public string search_result_up_content = "";
    public string search_result_down_content = "";
    /// <summary>
    /// Stays empty unless fn_getWeixinGroupProduct finds a matching row.
    /// </summary>
    public string weixin_group_price_content = "";
    public string div_follow_up = "";

    //程序开始
    protected void Page_Load(object sender, EventArgs e)
    {
        // Clears display content before any of the early exits below.
        span_content_ntext_0.Text = "";
        search_result_up_content = "";
        search_result_down_content = "";
        index_top_content = "";

        // When the cookie exists its values are used and the session is not consulted.
        if (Request.Cookies["uInf"] != null)
        {
            login_id = Request.Cookies["uInf"]["user_num"];
            login_name = Request.Cookies["uInf"]["user_name"];
        }
        else if (Session["login_id"] != null)
        {
            login_id = Convert.ToString(Session["login_id"]);
            login_name = Convert.ToString(Session["login_name"]);
        }

        Handel_Mode = "";
        // The redirect carries menu_id and the current script path with its query string in
        // page_action.
        if ((login_id == "") || (login_id == null))
        {
            int menu_id = 1400020;
            string webUrl = this.Request.ServerVariables["SCRIPT_NAME"] + "?" + this.Request.ServerVariables["QUERY_STRING"];
            string returnPage = "http://" + Request.ServerVariables["HTTP_HOST"] + "/login/checklogin.asp?remark=NO&" + "menu_id=" + menu_id.ToString() + "&page_action=" + webUrl;
            Response.Redirect(returnPage);
            Response.End();
            return;
        }
        else
        {
            ///取出登录code
            string sqlQ;
            SqlConnection conn;
            SqlCommand cmd;
            SqlDataReader reader;

            // Parameterized lookup of the user's code by login id.
            sqlQ = "SELECT CODE from mis_new_user_inf WHERE ID = @ID";
            Handel_Mode = "OpenFromSqlQuery";
            conn = new SqlConnection(myPageConfig.OpenLink(Handel_Mode));
            cmd = new SqlCommand(sqlQ, conn);
            cmd.Parameters.AddWithValue("@ID", login_id);
            cmd.CommandTimeout = 60;
            try
            {
                conn.Open();
                reader = cmd.ExecuteReader();
                // A user with no row here gets an alert and is sent back, and the page stops.
                if (reader.HasRows)
                {
                    reader.Read();
                    // Only the first row is read.
                    Group_Code = Convert.ToString(reader["CODE"]);
                }
                else
                {
                    span_content_ntext_0.Text = "";
                    search_result_up_content = "";
                    search_result_down_content = "";
                    index_top_content = "";
                    reader.Close();
                    cmd.Dispose();
                    myPageConfig.CloseLink(Handel_Mode, conn);

                    Response.Write("<script language='javascript'>alert('用户代码为空');history.go(-1);</script>");
                    Response.End();
                    return;
                }
                reader.Close();
                cmd.Dispose();
                myPageConfig.CloseLink(Handel_Mode, conn);
            }
            catch (Exception SQLError)
            {
                // On a query error the exception text and an alert are written, and the response
                // ends.
                span_content_ntext_0.Text = "";
                search_result_up_content = "";

                search_result_down_content = "";
                index_top_content = "";
                cmd.Dispose();
                myPageConfig.CloseLink(Handel_Mode, conn);
                Response.Write(SQLError.ToString());
                Response.Write("<script language='javascript'>alert('外网连接异常');history.go(-1);</script>");
                Response.End();
                return;
            }
        }
        //******************Start Checking the Screen Access Authorized or not.*************
        if (myPageConfig.isAppAuth(login_id, "1400020") == false)
        {
            int menu_id = 1400020;
            string webUrl = this.Request.ServerVariables["SCRIPT_NAME"] + "?" + this.Request.ServerVariables["QUERY_STRING"];
            string returnPage = "http://" + Request.ServerVariables["HTTP_HOST"] + "/login/checklogin.asp?remark=NO&" + "menu_id=" + menu_id.ToString() + "&page_action=" + webUrl;
            Response.Redirect(returnPage);
            Response.End();
            return;
        }

        //******************End Checking the Screen Access Authorized or not.****************
        PROMOTION_CODE = Request.QueryString["PROMOTION_CODE"];
        Handel_Mode = "";
        // Defaults are set only on first load, so postbacks keep the values the user posted.
        if (!IsPostBack)
        {
            sort_num.Value = "0";
            promotion_sale_quantity.Value = "0";
            promotion_product_code.Value = "";
            promotion_quantity.Value = "0";
            promotion_type.Value = "1";
            reference_sale_price.Value = "0";

            // Without a promotion code the form keeps its defaults.
            if ((PROMOTION_CODE != null) && (PROMOTION_CODE != ""))
            {
                fn_LoadMyInf(PROMOTION_CODE);
                return;
            }
        }
    }

    protected void fn_LoadMyInf(string PROMOTION_CODE)
    {
        // Order matters: the query must be loaded into ds_pub before the "tree" relation is added.
        // Relations.Add needs table 0 with a "code" column and table 1 with an "up_code" column,
        // or it throws.
        myPub.Get_index_top1();
        myPub.grid_query_file(myPubSQL.query_drp_product_promotion_detail(PROMOTION_CODE), 0, 0, 1, 0, 0, 0, 1, 0, 0);
        myPub.load_xml_recordset();
        myPub.ds_pub.Relations.Add("tree", myPub.ds_pub.Tables[0].Columns["code"], myPub.ds_pub.Tables[1].Columns["up_code"]);
        myPub.Get_follow_up_div();

        // Get_search_result_up runs for every row of table 0, but form fields are copied only from
        // row 0.
        int d_search_result_up = myPub.ds_pub.Tables[0].Rows.Count;
        for (int i = 0; i < d_search_result_up; i++)
        {
            myPub.Get_search_result_up(i);
            if (i == 0)
            {
                promotion_sale_quantity.Value = Convert.ToString(myPub.ds_pub.Tables[0].Rows[i]["sale_quantity"]);
                promotion_product_code.Value = Convert.ToString(myPub.ds_pub.Tables[0].Rows[i]["product_code"]);
                promotion_product_name.Value = Convert.ToString(myPub.ds_pub.Tables[0].Rows[i]["product_name"]);
                promotion_quantity.Value = Convert.ToString(myPub.ds_pub.Tables[0].Rows[i]["quantity"]);
                promotion_type.Value = Convert.ToString(myPub.ds_pub.Tables[0].Rows[i]["type"]);
                reference_sale_price.Value = Convert.ToString(myPub.ds_pub.Tables[0].Rows[i]["reference_sale_price"]);
                sort_num.Value = Convert.ToString(myPub.ds_pub.Tables[0].Rows[i]["sort_num"]);

                span_content_ntext_0.Text = Convert.ToString(myPub.ds_pub.Tables[0].Rows[i]["content_ntext_0"]);
                cInfo.Value = Convert.ToString(myPub.ds_pub.Tables[0].Rows[i]["content_ntext_1"]);
                // Picture paths go into the labels first; the images get them below only when at
                // least one row exists.
                lbl_pic.Text = Convert.ToString(myPub.ds_pub.Tables[0].Rows[i]["pic_ntext_0"]);
                lbl_pic2.Text = Convert.ToString(myPub.ds_pub.Tables[0].Rows[i]["pic_ntext_1"]);
                lbl_pic3.Text = Convert.ToString(myPub.ds_pub.Tables[0].Rows[i]["pic_ntext_2"]);
                lbl_pic4.Text = Convert.ToString(myPub.ds_pub.Tables[0].Rows[i]["pic_ntext_3"]);

                promotion_remark.Value = Convert.ToString(myPub.ds_pub.Tables[0].Rows[i]["remark"]);
            }
        }
        if (d_search_result_up > 0)
        {
            pic.ImageUrl = lbl_pic.Text;
            pic2.ImageUrl = lbl_pic2.Text;
            pic3.ImageUrl = lbl_pic3.Text;
            pic4.ImageUrl = lbl_pic4.Text;
        }
        // Runs last because it reads promotion_product_code, which row 0 has just set.
        fn_getWeixinGroupProduct();
    }
    /// <summary>
    /// Looks up a price for the current product code in the group relation table and stores it in
    /// weixin_group_price_content.
    /// </summary>
    protected void fn_getWeixinGroupProduct()
    {
        string product_code = promotion_product_code.Value;
        string sqlQ;
        SqlConnection conn;
        SqlCommand cmd;
        SqlDataReader reader;

        // The left join with isnull gives 0.0 when the relation row has no base product or no
        // price. The cast rounds to two places, so 12.5 is returned as 12.50.
        sqlQ = "SELECT isnull(cast(B.LATEST_PRICE1 as decimal(12,2)),0.0) PRICE from drp_weixin_group_product_relation_inf A LEFT join drp_product_base_inf B on(A.PRODUCT_CODE=B.PRODUCT_CODE) WHERE A.PRODUCT_CODE = @PRODUCT_CODE";
        Handel_Mode = "OpenFromSqlQuery";
        conn = new SqlConnection(myPageConfig.OpenLink(Handel_Mode));
        cmd = new SqlCommand(sqlQ, conn);
        // Passes an empty string instead of null when the field has no value.
        cmd.Parameters.AddWithValue("@PRODUCT_CODE", product_code ?? "");
        cmd.CommandTimeout = 60;
        try
        {
            conn.Open();
            reader = cmd.ExecuteReader();
            if (reader.HasRows)
            {
                reader.Read();
                // The price is prefixed with two non-breaking spaces.
                weixin_group_price_content = "&nbsp;&nbsp;" + Convert.ToString(reader["PRICE"]);
            }
            else
            {
                reader.Close();
                cmd.Dispose();
                myPageConfig.CloseLink(Handel_Mode, conn);
                return;
            }
            reader.Close();
            cmd.Dispose();
            myPageConfig.CloseLink(Handel_Mode, conn);
        }
        catch (Exception SQLError)
        {
            cmd.Dispose();
            myPageConfig.CloseLink(Handel_Mode, conn);
            Response.Write(SQLError.ToString());
            Response.Write("<script language='javascript'>alert('外网连接异常');history.go(-1);</script>");
            Response.End();
            return;
        }
    }

    /// <summary>
    /// Returns either an error message or the saved relative path. Callers tell them apart by "/":
    /// no message contains one, and every saved path does.
    /// </summary>
    protected string fn_uploadImg(FileUpload file, string mode)
    {
        if (file.FileName == "")
        {
            return "少年，请选择要上传的图片文件。";
        }
        if (file.FileName.LastIndexOf(".") == -1)
        {
            return "少年，请上传有效的图片文件。";
        }
        // The extension starts at the last dot, so "a.b.JPG" gives ".JPG".
        string fileExt = file.FileName.Substring(file.FileName.LastIndexOf("."));
        if (fileType.IndexOf(fileExt.ToLower() + ",") == -1)
        {
            return "少年，请上传有效的图片文件。";
        }

        long filesize = file.PostedFile.ContentLength;

        // The limit is 5000 * 1024 = 5,120,000 bytes.
        if (filesize > 5000 * 1024)
        {
            return "少年，请上传5M以下的图片文件。";
        }

        file.PostedFile.InputStream.Read(new byte[file.PostedFile.InputStream.Length], 0, (int)file.PostedFile.InputStream.Length);
        return img_uploadDrp(file, mode);

    }

    //图片上传与命名
    public string img_uploadDrp(FileUpload File1, string mode)
    {
        // Next has an exclusive upper bound, so the number lies from 1000000 to 9999998.
        int rand = (new System.Random()).Next(1000000, 9999999);
        string fileExt = File1.FileName.Substring(File1.FileName.LastIndexOf("."));

        string img_url = "../img_drp_upload/";//存放文件夹

        // Month is not zero-padded, so month 3 appends "3" and month 12 appends "12".
        img_url = img_url + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString();

        string file_upload_path = Server.MapPath(img_url);
        // The folder is created by the first upload of each month.
        if (!Directory.Exists(file_upload_path))
        {
            Directory.CreateDirectory(file_upload_path);
        }

        // File name is year, month and day, then the random number and the original extension.
        img_url = img_url + "/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + rand + fileExt;//生成唯一图片名

        string img_upload_file = Server.MapPath(img_url);
        File1.PostedFile.SaveAs(img_upload_file);

        // The path starts with "../img_drp_upload/", which is what the "/" test in the click
        // handlers relies on.
        return img_url;
    }
    /// <summary>
    /// Uploads the first picture and shows it in pic and lbl_pic.
    /// </summary>
    protected void btn_upload_Click(object sender, System.EventArgs e)
    {
        string url = fn_uploadImg(this.pic_upload, "");
        // A "/" means a saved path; anything else is an error message.
        if (url.IndexOf("/") != -1)
        {
            this.pic.ImageUrl = url;
            this.lbl_pic.Text = url;
        }
        else
        {
            // The message is shown in an alert, and the browser steps back one page.
            Response.Write("<script language='javascript'>alert('" + url + "');history.go(-1);</script>");
            Response.End();
            return;
        }
    }

    /// <summary>
    /// Second picture, shown in pic2 and lbl_pic2.
    /// </summary>
    protected void btn_upload_Click2(object sender, System.EventArgs e)
    {
        string url = fn_uploadImg(this.pic_upload2, "");
        if (url.IndexOf("/") != -1)
        {
            this.pic2.ImageUrl = url;
            this.lbl_pic2.Text = url;
        }
        else
        {
            Response.Write("<script language='javascript'>alert('" + url + "');history.go(-1);</script>");
            Response.End();
            return;
        }
    }

    /// <summary>
    /// Third picture, shown in pic3 and lbl_pic3.
    /// </summary>
    protected void btn_upload_Click3(object sender, System.EventArgs e)
    {
        string url = fn_uploadImg(this.pic_upload3, "");
        if (url.IndexOf("/") != -1)
        {
            this.pic3.ImageUrl = url;
            this.lbl_pic3.Text = url;
        }
        else
        {
            Response.Write("<script language='javascript'>alert('" + url + "');history.go(-1);</script>");
            Response.End();
            return;
        }
    }

    /// <summary>
    /// Fourth picture, shown in pic4 and lbl_pic4.
    /// </summary>
    protected void btn_upload_Click4(object sender, System.EventArgs e)
    {
        string url = fn_uploadImg(this.pic_upload4, "");
        if (url.IndexOf("/") != -1)
        {
            this.pic4.ImageUrl = url;
            this.lbl_pic4.Text = url;
        }
        else
        {
            Response.Write("<script language='javascript'>alert('" + url + "');history.go(-1);</script>");
            Response.End();
            return;
        }
    }


    /// <summary>
    /// Dispatches on the hidden choose_code value; only "1" triggers an action and other values do
    /// nothing.
    /// </summary>
    protected void fn_Edit_Form()
    {
        switch (choose_code.Value)
        {
            case "1":           ///修改商品促销
                fn_Update_Promition_Inf();
                break;
            default:
                break;
        }
        return;
    }

    //***更新商品促销信息
    protected void fn_Update_Promition_Inf()
    {
        // The literal text "undefined" is rejected as well as an empty code.
        if ((PROMOTION_CODE == "undefined") || (PROMOTION_CODE == ""))
        {
            quateNexFun.eMessageSameWindow(this, "该促销编码不存在！", "", 0);
            Response.End();
            return;
        }

        // The first test catches empty or negative values and the second catches zero, so "0"
        // passes here but fails below. Non-numeric text makes Convert.ToDecimal throw.
        if (promotion_sale_quantity.Value == "" || Convert.ToDecimal(promotion_sale_quantity.Value) < 0)
        {
            quateNexFun.eMessageSameWindow(this, "请填写购买数量！", "", 0);
            Response.End();
            return;
        }
        else
        {
            if (Convert.ToDecimal(promotion_sale_quantity.Value) <= 0)
            {
                quateNexFun.eMessageSameWindow(this, "购买数量应大于0！", "", 0);
                Response.End();
                return;
            }
        }
        if (promotion_product_code.Value == "")
        {
            quateNexFun.eMessageSameWindow(this, "请填写赠送商品代码！", "", 0);
            Response.End();
            return;
        }
        // Gift quantity follows the same two-step rule as purchase quantity.
        if (promotion_quantity.Value == "" || Convert.ToDecimal(promotion_quantity.Value) < 0)
        {
            quateNexFun.eMessageSameWindow(this, "请填写赠送数量！", "", 0);
            Response.End();
            return;
        }
        else
        {
            if (Convert.ToDecimal(promotion_quantity.Value) <= 0)
            {
                quateNexFun.eMessageSameWindow(this, "赠送数量应大于0！", "", 0);
                Response.End();
                return;
            }
        }
        // Sort order is only checked for being non-empty.
        if (sort_num.Value == "")
        {
            quateNexFun.eMessageSameWindow(this, "请填写排序！", "", 0);
            Response.End();
            return;
        }
        // Picture paths come from the ImageUrl of the pic controls, which loading and uploading
        // set.
        string submit_str = myPubSQL.edit_drp_product_promotion_inf(PROMOTION_CODE, Group_Code, login_id, cInfo.Value, pic.ImageUrl, pic2.ImageUrl, pic3.ImageUrl, pic4.ImageUrl, promotion_quantity.Value, promotion_type.Value, promotion_sale_quantity.Value, promotion_product_code.Value, promotion_product_name.Value, sort_num.Value, promotion_remark.Value, reference_sale_price.Value);//修改

        // Hands the statement built above to myPub.
        myPub.syn_build_xml_insert(submit_str);

        // Success message first; the script below then reloads the opener window and closes this
        // one.
        quateNexFun.eMessageSameWindowSuccess(this, "执行成功！", "close_and_refresh", 1);

        //关闭当前窗口并使父窗口刷新返回
        Response.Write("<script language='javascript'>window.opener.location.href=window.opener.location.href;window.close();</script>");

    }

}
