/*
 * Shows and edits the weixin display data of one product, chosen by the choose_code request value:
 * three large images, one popup image, a promotion text, promotion settings, a sort number, a
 * reference price and one price per weixin group. Page_Load checks a permission and loads the
 * user's details. On every request it then fills the form from scm_product_list,
 * drp_weixin_product_list and drp_weixin_product_price. On a postback whose submit_str is edit it
 * calls save_inf, which writes the posted values back. Each upload button stores a file under
 * /Files/upload/image/, may shrink it, and records the file name through save_date.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

//
//网页打开时，加载数据
//

public partial class MIS_new_drp_product_list_inf_edit : System.Web.UI.Page
{
    /// <summary>
    /// Server controls of the page. The loaders in Page_Load fill them, but save_inf reads the
    /// posted values from Request.Form under the same names, not from these controls.
    /// </summary>
    protected HtmlInputText sort_num;
    protected HtmlInputText reference_sale_price;
    protected HtmlInputText promotion_remark;
    protected HtmlSelect promotion_type;
    protected HtmlInputText promotion_sale_quantity;
    protected HtmlInputText promotion_product_code;
    protected HtmlInputText promotion_product_name;
    protected HtmlInputText promotion_quantity;
    protected System.Web.UI.WebControls.Image pic4;
    protected FileUpload pic_upload4;
    protected Label lbl_pic4;
    protected Button btn_upload4;
    protected System.Web.UI.WebControls.Image pic;
    protected FileUpload pic_upload;
    protected Label lbl_pic;
    protected Button btn_upload;
    protected System.Web.UI.WebControls.Image pic2;
    protected FileUpload pic_upload2;
    protected Label lbl_pic2;
    protected Button btn_upload2;
    protected System.Web.UI.WebControls.Image pic3;
    protected FileUpload pic_upload3;
    protected Label lbl_pic3;
    protected Button btn_upload3;
    protected HtmlTextArea cInfo;
    protected HtmlInputHidden choose_code;
    protected Label span_content_ntext_0;
    protected HtmlInputButton edit_button;
    protected HtmlForm form1;

    /// <summary>
    /// Read once, when the page object is built. A missing oabusyusername cookie gives an empty
    /// string; get_user_info then finds no row and leaves the user fields at their defaults.
    /// </summary>
    protected string user_username = HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// Default that stays when get_user_info finds no user row, or finds an empty assist code.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "";

    protected string index_top_content = "";
    protected string search_result_up_content = "";
    protected string search_result_down_content = "";
    protected string client_contact_list = "";
    /// <summary>
    /// Formatted reference price set by get_product_name. get_weixin_group_price uses it as the
    /// price of any group that has no stored price, so it must be filled first.
    /// </summary>
    protected string referenceSalePrice = "";
    /// <summary>
    /// Raw HTML of the group price inputs, built by get_weixin_group_price.
    /// </summary>
    protected string weixin_group_price_content = "";

    protected string rType_list = "";
    protected string div_follow_up = "";
    /// <summary>
    /// Set from the choose_code request value in Page_Load. It is the key of every query, update
    /// and upload on this page.
    /// </summary>
    protected string product_code = "";
    protected string product_name = "";
    protected string c_name = "";

    // 权限定义
    protected int popedom102149 = 0;
    protected int popedom101748 = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
        HtmEndNameSpace.HtmEnd htmEnd_Obj = new HtmEndNameSpace.HtmEnd();
        UserPopedomNameSpace.UserPopedom UserPopedom_Obj = new UserPopedomNameSpace.UserPopedom();
        // The user must hold at least 1 for permission 23.102149, otherwise GetHtmEnd is called
        // with the refusal message.
        popedom102149 = UserPopedom_Obj.Get_userpopedom("23.102149");
        if (popedom102149 < 1)
        {
            htmEnd_Obj.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！23.102149产品图示管理");
        }

        // Fills user_name, user_dept and the position codes. save_inf later writes these to
        // mis_action_log.
        get_user_info(user_username);
        BackGroundNameSpace.BackGround bg_Obj = new BackGroundNameSpace.BackGround();
        // Index_top gets the page title, the location path and a fixed code; the HTML it returns
        // is kept in index_top_content.
        index_top_content = bg_Obj.Index_top("产品图示管理", "当前位置：DRP->&nbsp;微信管理", "8769", "", "");
        // Request[...] searches the query string, the form, cookies and server variables. On the
        // first visit the code comes from the link; on a postback it can come from the hidden
        // choose_code field set below.
        product_code = Request["choose_code"];
        // Appending "CS" and comparing is an empty check, because null concatenates as empty text.
        // Example: null + "CS" is "CS", so a missing choose_code is refused.
        if ((product_code + "CS") == "CS")
        {
            htmEnd_Obj.GetHtmEnd("产品编码参数传入错误！");
        }
        // Echoed into the hidden field so a postback carries the code. promotion_product_code
        // starts as the product's own code, and get_promostion_inf replaces it only with a
        // non-empty stored value.
        choose_code.Value = product_code;
        promotion_product_code.Value = product_code;

        //==============================================
        //搜索功能
        string small_search_str_from_list = "";
        // small_search_str_from_list stays empty, so Search_result_up gets only the title.
        search_result_up_content = bg_Obj.Search_result_up("上传图片", small_search_str_from_list);
        search_result_down_content = bg_Obj.Search_result_down();

        // Read before the loaders run; only the value edit on a postback leads to save_inf.
        string submit_str = Request.Form["submit_str"];
        // These loaders run on every request, including the postback that saves, so the controls
        // are refilled from the database before save_inf runs. get_product_name must come before
        // get_weixin_group_price, because it sets referenceSalePrice, the fallback group price.
        get_product_name();
        get_promostion_inf();
        get_pic();
        get_weixin_group_price();
        
        // Click handlers of the upload buttons run after Page_Load, so on those postbacks the form
        // has already been refilled from the database.
        if (IsPostBack)
        {
            if (submit_str == "edit")
            {
                save_inf();
            }
        }
    }

    //
    //获取登录者信息
    //
    private void get_user_info(string username)
    {
        //判断是否有登录权限
        string comSql = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + SqlEscape(username) + "'";
        // Only the first matching row is used. With no row, every user field keeps its initial
        // value.
        DbConnNameSpace.DbConn myConn = new DbConnNameSpace.DbConn();
        DataSet ds = myConn.GetDataSet(comSql, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            user_name = dt.Rows[0]["name"].ToString();
            user_dept = dt.Rows[0]["userdept"].ToString();
            user_position_all_code = dt.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = dt.Rows[0]["assist_position_all_code"].ToString();

            // Same empty check as in Page_Load: an empty or null assist code falls back to the
            // default.
            if ((user_assist_position_all_code + "CS") == "CS")
            {
                user_assist_position_all_code = "jalnevik2015";
            }
        }
    }


    //
    //获取产品名称
    //
    private void get_product_name()
    {
        DbConnNameSpace.DbConn myConn = new DbConnNameSpace.DbConn();
        ZeroFormatNamespace.ZeroFormat ZeroFormat_Obj = new ZeroFormatNamespace.ZeroFormat();
        // Reads the name and the reference price. The price goes through GetZeroFormat before it
        // is shown and kept in referenceSalePrice. An unknown product leaves both empty.
        string showSql = "SELECT product_name,reference_sale_price FROM scm_product_list where product_code='" + SqlEscape(product_code) + "'";
        DataSet myData = myConn.GetDataSet(showSql, "menu0Table");
        DataTable myDt = myData.Tables["menu0Table"];

        if (myDt != null && myDt.Rows.Count > 0)
        {
            product_name = myDt.Rows[0]["product_name"].ToString();
            promotion_product_name.Value = product_name;
            referenceSalePrice = ZeroFormat_Obj.GetZeroFormat(myDt.Rows[0]["reference_sale_price"].ToString());
            reference_sale_price.Value = referenceSalePrice;
        }
    }

    //
    //获取图文信息
    //
    private void get_promostion_inf()
    {
        DbConnNameSpace.DbConn myConn = new DbConnNameSpace.DbConn();
        // Fills the promotion controls from the first drp_weixin_product_list row of the product.
        // With no row, the controls keep the defaults set earlier, including the product's own
        // code and name.
        string showSql = "SELECT promotion_type,promotion_sale_quantity,promotion_product_code,promotion_product_name,promotion_quantity FROM drp_weixin_product_list where product_code='" + SqlEscape(product_code) + "'";
        DataSet myData = myConn.GetDataSet(showSql, "menu0Table");
        DataTable myDt = myData.Tables["menu0Table"];

        if (myDt != null && myDt.Rows.Count > 0)
        {
            string _promotion_type = myDt.Rows[0]["promotion_type"].ToString();
            promotion_type.Value = _promotion_type;
            string _promotion_sale_quantity = myDt.Rows[0]["promotion_sale_quantity"].ToString();
            promotion_sale_quantity.Value = _promotion_sale_quantity;
            
            string _promotion_product_code = myDt.Rows[0]["promotion_product_code"].ToString();
            // An empty stored code or name does not blank the field; it keeps the product's own
            // code or name.
            if (_promotion_product_code != "")
            {
                promotion_product_code.Value = _promotion_product_code;
            }

            string _promotion_product_name = myDt.Rows[0]["promotion_product_name"].ToString();
            if (_promotion_product_name != "")
            {
                promotion_product_name.Value = _promotion_product_name;
            }
            string _promotion_quantity = myDt.Rows[0]["promotion_quantity"].ToString();
            promotion_quantity.Value = _promotion_quantity;
        }
    }

    //
    //获取图片
    //
    private void get_pic()
    {
        // Each image column has its own query against drp_weixin_product_list. content_0,
        // content_1 and content_2 feed pic, pic2 and pic3, and content_3 feeds pic4; these match
        // the columns save_date writes for each upload button.
        HtmlToNtextNameSpace.HtmlToNtext hToN_Obj = new HtmlToNtextNameSpace.HtmlToNtext();
        DbConnNameSpace.DbConn myConn = new DbConnNameSpace.DbConn();

        //促销弹出图片
        string showSql4 = "SELECT content_3 FROM drp_weixin_product_list where product_code='" + SqlEscape(product_code) + "'";
        DataSet myData4 = myConn.GetDataSet(showSql4, "menu0Table");
        DataTable myDt4 = myData4.Tables["menu0Table"];

        if (myDt4 != null && myDt4.Rows.Count > 0)
        {
            // The column holds only a file name, so the upload folder is put in front. An empty
            // column still gives the bare folder URL.
            pic4.ImageUrl = "/Files/upload/image/"+myDt4.Rows[0]["content_3"].ToString();
        }

        //微首页大图片1
        string showSql = "SELECT content_0 FROM drp_weixin_product_list where product_code='" + SqlEscape(product_code) + "'";
        DataSet myData = myConn.GetDataSet(showSql, "menuTable");
        DataTable myDt = myData.Tables["menuTable"];

        if (myDt != null && myDt.Rows.Count > 0)
        {
            pic.ImageUrl = "/Files/upload/image/"+myDt.Rows[0]["content_0"].ToString();
        }

        //微首页大图片2
        string showSql2 = "SELECT content_1 FROM drp_weixin_product_list where product_code='" + SqlEscape(product_code) + "'";
        DataSet myData2 = myConn.GetDataSet(showSql2, "menu2Table");
        DataTable myDt2 = myData2.Tables["menu2Table"];

        if (myDt2 != null && myDt2.Rows.Count > 0)
        {
            pic2.ImageUrl = "/Files/upload/image/" + myDt2.Rows[0]["content_1"].ToString();
        }

        //微首页大图片3
        string showSql3 = "SELECT content_2 FROM drp_weixin_product_list where product_code='" + SqlEscape(product_code) + "'";
        DataSet myData3 = myConn.GetDataSet(showSql3, "menu3Table");
        DataTable myDt3 = myData3.Tables["menu3Table"];

        if (myDt3 != null && myDt3.Rows.Count > 0)
        {
            pic3.ImageUrl = "/Files/upload/image/" + myDt3.Rows[0]["content_2"].ToString();
        }

        //微首页促销描述文字
        string showSql5 = "SELECT content_ntext_0,promotion_remark FROM drp_weixin_product_list where product_code='" + SqlEscape(product_code) + "'";
        DataSet myData5 = myConn.GetDataSet(showSql5, "menu4Table");
        DataTable myDt5 = myData5.Tables["menu4Table"];

        //促销文字
        if (myDt5 != null && myDt5.Rows.Count > 0)
        {
            // content_ntext_0 is stored in the form made by GetNtext in save_inf, and GetHtml
            // turns it back for display in the label.
            span_content_ntext_0.Text = hToN_Obj.GetHtml(myDt5.Rows[0]["content_ntext_0"].ToString());
            promotion_remark.Value = myDt5.Rows[0]["promotion_remark"].ToString();
        }

        //产品排序号码
        string showSql6 = "SELECT sort_num FROM scm_product_list where product_code='" + SqlEscape(product_code) + "'";
        // sort_num lives in scm_product_list, not in the weixin table, so it needs its own query.
        DataSet myData6 = myConn.GetDataSet(showSql6, "menu5Table");
        DataTable myDt6 = myData6.Tables["menu5Table"];

        if (myDt6 != null && myDt6.Rows.Count > 0)
        {
            sort_num.Value = myDt6.Rows[0]["sort_num"].ToString();
        }
    }

    //
    //获取微信群发群组价格信息
    //
    private void get_weixin_group_price()
    {
        ZeroFormatNamespace.ZeroFormat ZeroFormat_Obj = new ZeroFormatNamespace.ZeroFormat();
        
        // Each level-2 row of this category in cdm_base_inf is one group, in sort_number order.
        // The row position i becomes the suffix of that group's input names.
        string sqlstr = "select id,sort_content_name from cdm_base_inf where sort_name='微信群发群组' and sort_level=2 order by sort_number asc";
        DbConnNameSpace.DbConn myConn = new DbConnNameSpace.DbConn();
        DataSet myData = myConn.GetDataSet(sqlstr, "menuTable");
        DataTable myDt = myData.Tables["menuTable"];

        if (myDt != null && myDt.Rows.Count > 0)
        {
            for (int i = 0; i < myDt.Rows.Count; i++)
            {
                // Starts from the product's reference price. It is replaced by the stored group
                // price when a drp_weixin_product_price row exists for this product and group.
                string priceValue = referenceSalePrice;
                string showSql = "select * from drp_weixin_product_price where product_code='" + SqlEscape(product_code) + "' and weixin_group='" + SqlEscape(myDt.Rows[i]["sort_content_name"].ToString()) + "'";
                DataSet myData2 = myConn.GetDataSet(showSql, "menu0Table");
                DataTable myDt2 = myData2.Tables["menu0Table"];
                if (myDt2 != null && myDt2.Rows.Count > 0)
                {
                    priceValue = ZeroFormat_Obj.GetZeroFormat(myDt2.Rows[0]["weixin_product_price"].ToString());
                }

                // Every entry starts with a full-width comma and holds two inputs with suffix i:
                // weixin_product_price_i for the price and a hidden sort_content_name_i with the
                // group name. save_inf pairs them by that index. Example: groups A and B give
                // ，A：<input …_0 …/>，B：<input …_1 …/>.
                weixin_group_price_content = weixin_group_price_content + "，" + myDt.Rows[i]["sort_content_name"].ToString() + "：<input name=\"weixin_product_price_" + i + "\" id=\"weixin_product_price_" + i + "\" type=\"text\" value=\"" + priceValue + "\" style=\"width:80px;background-color:#FFFFAA;ime-mode:disabled;\" maxlength=\"20\" onKeyPress=\"if (event.keyCode!=46 && event.keyCode!=45 && (event.keyCode<48 || event.keyCode>57)) event.returnValue=false\" onpaste=\"return false;\" ondragenter=\"return false\" DataType=\"Number\" size=\"8\" Need=\"1\" onChange=\"javascript:if(!isnumeric(this.value,0)){this.value=0;};if(this.value=='' || this.value<0){this.value=0;};\" runat=\"server\" /><input type=\"hidden\" name=\"sort_content_name_" + i + "\" id=\"sort_content_name_" + i + "\" value=\"" + myDt.Rows[i]["sort_content_name"].ToString() + "\"/>";
            }
        }

        // Removes the leading comma left by the first entry; the empty check keeps Left and Right
        // off an empty string. Example: a string of length 10 that starts with the comma becomes
        // Right(s, 9), its last 9 characters.
        if ((weixin_group_price_content + "CS") != "CS")
        {
            if(Left(weixin_group_price_content,1)=="，")
            {
                weixin_group_price_content = Right(weixin_group_price_content,weixin_group_price_content.Length-1);
            }
        }

        // Removes a trailing comma when one is there, behind the same empty check.
        if ((weixin_group_price_content + "CS") != "CS")
        {
            if (Right(weixin_group_price_content, 1) == "，")
            {
                weixin_group_price_content = Left(weixin_group_price_content, weixin_group_price_content.Length - 1);
            }
        }

        // The hidden weixin_sort_count carries the number of groups, so save_inf knows how many
        // indexed inputs to read. It is appended even when the group table has no rows, giving 0.
        weixin_group_price_content = weixin_group_price_content + "<input type=\"hidden\" name=\"weixin_sort_count\" id=\"weixin_sort_count\" value=\"" + myDt.Rows.Count + "\"/>";
    }

    //
    //保存
    //
    private void save_inf()
    {
        HtmlToNtextNameSpace.HtmlToNtext hToN_Obj = new HtmlToNtextNameSpace.HtmlToNtext();
        HtmEndNameSpace.HtmEnd htmlend_Obj = new HtmEndNameSpace.HtmEnd();
        ZeroFormatNamespace.ZeroFormat ZeroFormat_Obj = new ZeroFormatNamespace.ZeroFormat();
        FilterWordNameSpace.FilterWord FilterWord_Obj = new FilterWordNameSpace.FilterWord();

        
        // The promotion text comes from the cInfo field and is turned by GetNtext into the stored
        // form that get_pic reads back with GetHtml. promotion_remark goes through GetFilterWord.
        string content_ntext_0 = hToN_Obj.GetNtext(Request.Form["cInfo"]);
        string promotion_remark = FilterWord_Obj.GetFilterWord(Request.Form["promotion_remark"]);
        
        // Numeric fields go through GetZeroFormat. The two promotion product fields are taken as
        // posted and go through SqlEscape when put into SQL.
        string sort_num = ZeroFormat_Obj.GetZeroFormat(Request.Form["sort_num"]);
        string ReferenceSalePrice = ZeroFormat_Obj.GetZeroFormat(Request.Form["reference_sale_price"]);
        //活动
        string promotion_type = ZeroFormat_Obj.GetZeroFormat(Request.Form["promotion_type"]);
        string promotion_sale_quantity = ZeroFormat_Obj.GetZeroFormat(Request.Form["promotion_sale_quantity"]);
        string promotion_product_code = Request.Form["promotion_product_code"];
        string promotion_product_name = Request.Form["promotion_product_name"];
        string promotion_quantity = ZeroFormat_Obj.GetZeroFormat(Request.Form["promotion_quantity"]);

        //检查编号存不存在，不存在则insert表
        DbConnNameSpace.DbConn myConn = new DbConnNameSpace.DbConn();
        // Creates the drp_weixin_product_list row when the product has none, so the update below
        // finds a row to change.
        string sqlstr = "IF NOT EXISTS (SELECT id FROM drp_weixin_product_list WHERE product_code='" + SqlEscape(product_code) + "') insert into drp_weixin_product_list (product_code) values ('" + SqlEscape(product_code) + "');";
        myConn.ExecSQL(sqlstr);

        string sqlstr2 = "";
            // One batch updates both tables: the weixin row gets the text and promotion fields,
            // and scm_product_list gets sort_num and reference_sale_price. Its result R_Num
            // decides below whether the log entry and the redirect happen.
            sqlstr2 = sqlstr2 + "update drp_weixin_product_list set promotion_remark='" + promotion_remark + "',content_ntext_0='" + content_ntext_0 + "',promotion_type='" + promotion_type + "',promotion_sale_quantity='" + promotion_sale_quantity + "',promotion_product_code='" + SqlEscape(promotion_product_code) + "',promotion_product_name='" + SqlEscape(promotion_product_name) + "',promotion_quantity='" + promotion_quantity + "' where product_code='" + SqlEscape(product_code) + "';" + "update scm_product_list set sort_num='" + sort_num + "',reference_sale_price='" + ReferenceSalePrice + "' where product_code='" + SqlEscape(product_code) + "';";
        int R_Num = myConn.ExecSQL(sqlstr2);


        //开始修改微信群组价格信息
        sqlstr2 = "delete from drp_weixin_product_price where product_code='" + SqlEscape(product_code) + "';";
        // Group prices are replaced as a whole: every existing row of the product is deleted, then
        // one row is inserted for each posted group index.
        myConn.ExecSQL(sqlstr2);

        // weixin_sort_count is the hidden field written by get_weixin_group_price. If it is
        // missing, calling ToString on null throws; if it is not a number, ToInt32 throws.
        int sortCount = Convert.ToInt32(Request.Form["weixin_sort_count"].ToString());
        if(sortCount>0)
        {
            string sqlstr3 = "";
            // For i from 0 to sortCount-1, the pair sort_content_name_i and weixin_product_price_i
            // becomes one INSERT. All inserts are joined and sent in one ExecSQL call. Example: a
            // count of 2 gives inserts for indices 0 and 1.
            for (int i = 0; i < sortCount; i++)
            {
                string weixinGroupStr = Request.Form["sort_content_name_"+i];
                string priceStr = Request.Form["weixin_product_price_" + i];
                sqlstr3 = sqlstr3 + "insert into drp_weixin_product_price (product_code,weixin_group,weixin_product_price) values ('" + SqlEscape(product_code) + "','" + SqlEscape(weixinGroupStr) + "','" + SqlEscape(priceStr) + "');";
            }

            if(sqlstr3!="CS")
            {
                myConn.ExecSQL(sqlstr3);
            }
        }

        //R_Num==0为保存成功
        if (R_Num == 0)
        {
            //写入mis_action_log表，便于以后查询
            DateTime dt = DateTime.Now;
            // The time is stored as yyyy-MM-dd HH:mm:ss text in input_time. A missing remote
            // address becomes an empty string.
            string dt2 = dt.ToString("yyyy-MM-dd HH:mm:ss");
            string ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"] ?? "";
            string insert_logstr = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('DRP操作','" + SqlEscape(product_code) + "','" + SqlEscape(user_username) + "','" + SqlEscape(user_dept) + "','" + dt2 + "','" + SqlEscape(ip) + "','" + SqlEscape(user_name) + "编辑图文说明信息：" + SqlEscape(product_code) + "')";
            myConn.ExecSQL(insert_logstr);

            // Shows an alert and returns to this page with the same choose_code, so the form
            // reloads from the saved data.
            htmlend_Obj.GetAlertUrl("产品图文信息编辑成功！", "product_list_inf_edit.aspx?choose_code=" + product_code + "");
        }
    }
    //获得字符串左边部分
    private string Left(string param, int length)
    {
        //我们要的是左边的字符所以取子字符串从0开始
        string result = "";
        // Returns the first length characters. An empty param gives an empty string, and a length
        // greater than param.Length makes Substring throw.
        if (param.Length > 0)
        {
            result = param.Substring(0, length);
        }
        return result;
    }

    //获得字符串右边部分
    private string Right(string param, int length)
    {
        string result = "";
        if (param.Length > 0)
        {
            // Returns the last length characters, starting at param.Length - length. Example:
            // "abcd" with length 3 starts at 1 and gives "bcd".
            result = param.Substring(param.Length - length, length);

        }
        return result;
    }

    //SQL字符串中的单引号转义
    private string SqlEscape(string value)
    {
        // Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. it's
        // becomes it''s. Null stays null and concatenates as empty text.
        return value == null ? null : value.Replace("'", "''");
    }

    //
    //首页上传图片
    //
    protected void btn_upload_Click(object sender, EventArgs e)
    {
        // Slot 1 checks the extension with IsImage and the size, then saves the file under a
        // random hashed name. When the image is wider than 768 pixels it writes a second copy,
        // reduced to width 768, under another name. save_date gets the reduced copy's name if one
        // was made, otherwise the original's; pic shows the original's URL. Every failure clears
        // the image and puts a message in lbl_pic.
        bool issure = false;

        //判断用户在点击上传按钮的时候是否确认选择了文件
        if (pic_upload.HasFile)
        {
            //获取文件的类型
            string file_hz = System.IO.Path.GetExtension(pic_upload.FileName).ToLower();
            //调用自定义IsImage方法判断用户选择的文件是不是.jpg,gif,bmp,png等格式的图片
            issure = IsImage(file_hz);
            //当issure为真的时候文件格式正确
            if (issure)
            {
                // ContentLength is in bytes, and the comparison is strict, so a file of exactly
                // 2048000 bytes is refused.
                if (pic_upload.PostedFile.ContentLength < 2048000)//如果选择的图片大小小于2M
                {
                    string savefilename = "";
                    string savefolder = "/Files/upload/image/";

                    //检查文件夹是否存在，不存在则建立
                    if (!System.IO.Directory.Exists(Server.MapPath(savefolder)))
                    {
                        System.IO.Directory.CreateDirectory(Server.MapPath(savefolder));
                    }

                    // Each CreatePasswordHash call draws a new random salt, so filename and
                    // filename2 are two different names built from the same upload name. A file is
                    // written under filename2 only when a reduced copy is made.
                    string filename = CreatePasswordHash(pic_upload.FileName, 4) + file_hz;
                    savefilename = filename;
                    string filename2 = CreatePasswordHash(pic_upload.FileName, 4) + file_hz;
                    string fileurl = savefolder + filename;
                    string fileurl2 = savefolder + filename2;
                    string filepath = Server.MapPath(fileurl);
                    string filepath2 = Server.MapPath(fileurl2);
                    pic_upload.PostedFile.SaveAs(filepath);
                    // The saved file is opened only to read its width. img is disposed after the
                    // optional reduction, so the original stays open while the copy is made from
                    // the same path.
                    System.Drawing.Image img = System.Drawing.Image.FromFile(filepath);
                    int imgLen = Convert.ToInt32(img.Width);
                    //如果选择的图片宽度大于指定的长度（768）,则另存一份缩略图
                    if (imgLen > 768)
                    {
                        ImageThumbnailNamespace.ImageThumbnail ImageThumbnail_Obj = new ImageThumbnailNamespace.ImageThumbnail(filepath);
                         //尺寸768
                         ImageThumbnail_Obj.ReducedImageWidth(768, filepath2);
                         ImageThumbnail_Obj.ResourceImage.Dispose();
                         savefilename = filename2;
                    }
                    img.Dispose();
                    //显示图片
                    pic.ImageUrl = fileurl;
                    lbl_pic.Text = "";
                    //保存数据
                    save_date(savefilename, "content_1");
                }
                else
                {
                    pic.ImageUrl = "";
                    lbl_pic.Text = "文件大小超出2M！请重新选择！";
                }
            }
            else
            {
                pic.ImageUrl = "";
                lbl_pic.Text = "要上传的文件类型不对！请重新选择！";
            }
        }
        else
        {
            pic.ImageUrl = "";
            lbl_pic.Text = "请选择要上传的图片！";
        }
    }

    //
    //第二张
    //
    protected void btn_upload_Click2(object sender, EventArgs e)
    {
        // Same steps as btn_upload_Click for slot 2, using pic2 and lbl_pic2. Here a reduced copy
        // is made only above width 1536, but it is still reduced to 768. save_date gets content_2
        // and writes column content_1. Example: a 1200-pixel image is stored as is here, while
        // slot 1 would make a 768-wide copy.
        bool issure = false;

        //判断用户在点击上传按钮的时候是否确认选择了文件
        if (pic_upload2.HasFile)
        {
            //获取文件的类型
            string file_hz = System.IO.Path.GetExtension(pic_upload2.FileName).ToLower();
            //调用自定义IsImage方法判断用户选择的文件是不是.jpg,gif,bmp,png等格式的图片
            issure = IsImage(file_hz);
            //当issure为真的时候文件格式正确
            if (issure)
            {
                if (pic_upload2.PostedFile.ContentLength < 2048000)//如果选择的图片大小小于2M
                {
                    string savefilename = "";
                    string savefolder = "/Files/upload/image/";

                    //检查文件夹是否存在，不存在则建立
                    if (!System.IO.Directory.Exists(Server.MapPath(savefolder)))
                    {
                        System.IO.Directory.CreateDirectory(Server.MapPath(savefolder));
                    }

                    string filename = CreatePasswordHash(pic_upload2.FileName, 4) + file_hz;
                    savefilename = filename;
                    string filename2 = CreatePasswordHash(pic_upload2.FileName, 4) + file_hz;
                    string fileurl = savefolder + filename;
                    string fileurl2 = savefolder + filename2;
                    string filepath = Server.MapPath(fileurl);
                    string filepath2 = Server.MapPath(fileurl2);
                    pic_upload2.PostedFile.SaveAs(filepath);
                    System.Drawing.Image img = System.Drawing.Image.FromFile(filepath);
                    int imgLen = Convert.ToInt32(img.Width);
                    //如果选择的图片宽度大于指定的长度（1536）,则另存一份缩略图
                    if (imgLen > 1536)
                    {
                        ImageThumbnailNamespace.ImageThumbnail ImageThumbnail_Obj = new ImageThumbnailNamespace.ImageThumbnail(filepath);
                        //缩小到宽度768
                        ImageThumbnail_Obj.ReducedImageWidth(768, filepath2);
                        ImageThumbnail_Obj.ResourceImage.Dispose();
                        savefilename = filename2;
                    }
                    img.Dispose();
                    //显示图片
                    pic2.ImageUrl = fileurl;
                    lbl_pic2.Text = "";
                    //保存数据
                    save_date(savefilename, "content_2");
                }
                else
                {
                    pic2.ImageUrl = "";
                    lbl_pic2.Text = "文件大小超出2M！请重新选择！";
                }
            }
            else
            {
                pic2.ImageUrl = "";
                lbl_pic2.Text = "要上传的文件类型不对！请重新选择！";
            }
        }
        else
        {
            pic2.ImageUrl = "";
            lbl_pic2.Text = "请选择要上传的图片！";
        }
    }

    //
    //第三张
    //
    protected void btn_upload_Click3(object sender, EventArgs e)
    {
        // Same steps for slot 3, using pic3 and lbl_pic3, with the 1536 threshold and the 768
        // target. save_date gets content_3 and writes column content_2.
        bool issure = false;

        //判断用户在点击上传按钮的时候是否确认选择了文件
        if (pic_upload3.HasFile)
        {
            //获取文件的类型
            string file_hz = System.IO.Path.GetExtension(pic_upload3.FileName).ToLower();
            //调用自定义IsImage方法判断用户选择的文件是不是.jpg,gif,bmp,png等格式的图片
            issure = IsImage(file_hz);
            //当issure为真的时候文件格式正确
            if (issure)
            {
                if (pic_upload3.PostedFile.ContentLength < 2048000)//如果选择的图片大小小于2M
                {
                    string savefilename = "";
                    string savefolder = "/Files/upload/image/";

                    //检查文件夹是否存在，不存在则建立
                    if (!System.IO.Directory.Exists(Server.MapPath(savefolder)))
                    {
                        System.IO.Directory.CreateDirectory(Server.MapPath(savefolder));
                    }

                    string filename = CreatePasswordHash(pic_upload3.FileName, 4) + file_hz;
                    savefilename = filename;
                    string filename2 = CreatePasswordHash(pic_upload3.FileName, 4) + file_hz;
                    string fileurl = savefolder + filename;
                    string fileurl2 = savefolder + filename2;
                    string filepath = Server.MapPath(fileurl);
                    string filepath2 = Server.MapPath(fileurl2);
                    pic_upload3.PostedFile.SaveAs(filepath);
                    System.Drawing.Image img = System.Drawing.Image.FromFile(filepath);
                    int imgLen = Convert.ToInt32(img.Width);
                    //如果选择的图片宽度大于指定的长度（1536）,则另存一份缩略图
                    if (imgLen > 1536)
                    {
                        ImageThumbnailNamespace.ImageThumbnail ImageThumbnail_Obj = new ImageThumbnailNamespace.ImageThumbnail(filepath);
                        //缩小到宽度768
                        ImageThumbnail_Obj.ReducedImageWidth(768, filepath2);
                        ImageThumbnail_Obj.ResourceImage.Dispose();
                        savefilename = filename2;
                    }
                    img.Dispose();
                    //显示图片
                    pic3.ImageUrl = fileurl;
                    lbl_pic3.Text = "";
                    //保存数据
                    save_date(savefilename, "content_3");
                }
                else
                {
                    pic3.ImageUrl = "";
                    lbl_pic3.Text = "文件大小超出2M！请重新选择！";
                }
            }
            else
            {
                pic3.ImageUrl = "";
                lbl_pic3.Text = "要上传的文件类型不对！请重新选择！";
            }
        }
        else
        {
            pic3.ImageUrl = "";
            lbl_pic3.Text = "请选择要上传的图片！";
        }
    }

    //
    //弹出图片
    //
    protected void btn_upload_Click4(object sender, EventArgs e)
    {
        // Same steps for the popup image, using pic4 and lbl_pic4, with 300 as both threshold and
        // target width. save_date gets content_4 and writes column content_3, which get_pic reads
        // back for pic4.
        bool issure = false;

        //判断用户在点击上传按钮的时候是否确认选择了文件
        if (pic_upload4.HasFile)
        {
            //获取文件的类型
            string file_hz = System.IO.Path.GetExtension(pic_upload4.FileName).ToLower();
            //调用自定义IsImage方法判断用户选择的文件是不是.jpg,gif,bmp,png等格式的图片
            issure = IsImage(file_hz);
            //当issure为真的时候文件格式正确
            if (issure)
            {
                if (pic_upload4.PostedFile.ContentLength < 2048000)//如果选择的图片大小小于2M
                {
                    string savefilename = "";
                    string savefolder = "/Files/upload/image/";

                    //检查文件夹是否存在，不存在则建立
                    if (!System.IO.Directory.Exists(Server.MapPath(savefolder)))
                    {
                        System.IO.Directory.CreateDirectory(Server.MapPath(savefolder));
                    }

                    string filename = CreatePasswordHash(pic_upload4.FileName, 4) + file_hz;
                    savefilename = filename;
                    string filename2 = CreatePasswordHash(pic_upload4.FileName, 4) + file_hz;
                    string fileurl = savefolder + filename;
                    string fileurl2 = savefolder + filename2;
                    string filepath = Server.MapPath(fileurl);
                    string filepath2 = Server.MapPath(fileurl2);
                    pic_upload4.PostedFile.SaveAs(filepath);
                    System.Drawing.Image img = System.Drawing.Image.FromFile(filepath);
                    int imgLen = Convert.ToInt32(img.Width);
                    //如果选择的图片宽度大于指定的长度（300）,则另存一份缩略图
                    if (imgLen > 300)
                    {
                        ImageThumbnailNamespace.ImageThumbnail ImageThumbnail_Obj = new ImageThumbnailNamespace.ImageThumbnail(filepath);
                        //尺寸300
                        ImageThumbnail_Obj.ReducedImageWidth(300, filepath2);
                        ImageThumbnail_Obj.ResourceImage.Dispose();
                        savefilename = filename2;
                    }
                    img.Dispose();
                    //显示图片
                    pic4.ImageUrl = fileurl;
                    lbl_pic4.Text = "";
                    //保存数据
                    save_date(savefilename,"content_4");
                }
                else
                {
                    pic4.ImageUrl = "";
                    lbl_pic4.Text = "文件大小超出2M！请重新选择！";
                }
            }
            else
            {
                pic4.ImageUrl = "";
                lbl_pic4.Text = "要上传的文件类型不对！请重新选择！";
            }
        }
        else
        {
            pic4.ImageUrl = "";
            lbl_pic4.Text = "请选择要上传的图片！";
        }
    }

    //
    //保存数据
    //
    private void save_date(string picName,string menuName)
    {
        // Makes sure the product's weixin row exists, then writes picName to one image column. The
        // menuName argument is one above the column: content_1 updates content_0, content_2
        // updates content_1, content_3 updates content_2 and content_4 updates content_3. Any
        // other menuName leaves comSql2 empty, and the empty check skips the update.
        DbConnNameSpace.DbConn myConn = new DbConnNameSpace.DbConn();
        string comSql = "IF NOT EXISTS (SELECT id FROM drp_weixin_product_list WHERE product_code='" + SqlEscape(product_code) + "') insert into drp_weixin_product_list (product_code) values ('" + SqlEscape(product_code) + "');";
        myConn.ExecSQL(comSql);

        string comSql2 = "";
        if (menuName == "content_1")
        {
            comSql2 = "update drp_weixin_product_list set content_0='" + picName + "' where product_code='" + SqlEscape(product_code) + "';";
        }
        if (menuName == "content_2")
        {
            comSql2 = "update drp_weixin_product_list set content_1='" + picName + "' where product_code='" + SqlEscape(product_code) + "';";
        }
        if (menuName == "content_3")
        {
            comSql2 = "update drp_weixin_product_list set content_2='" + picName + "' where product_code='" + SqlEscape(product_code) + "';";
        }

        if (menuName == "content_4")
        {
            comSql2 = "update drp_weixin_product_list set content_3='" + picName + "' where product_code='" + SqlEscape(product_code) + "';";
        }

        if (comSql2 + "CS" != "CS")
        {
            myConn.ExecSQL(comSql2);
        }
    }

    //判断特定的文件的类型，判断用户选择的文件是不是.jpg,gif,bmp,png等格式的图片
    public bool IsImage(string str)
    {
        //定义初始布尔变量为假
        bool flag = false;
        // The extension is lowercased and compared exactly with four entries. .jpeg, an empty
        // extension or any other value returns false.
        string str2 = str.ToLower();
        //后缀能接受的类型
        string[] strArray = new string[] { ".jpg", ".gif", ".bmp", ".png" };
        foreach (string s in strArray)
        {
            //如果上传的文件时能接受的格式中的一种，返回真确
            if (str2 == s)
            {
                flag = true;
                break;
            }
        }
        return flag;
    }


    //产生Salt密钥函数
    public string CreateSalt(int saltLenght)
    {
        // Fills saltLenght random bytes and returns them as Base64. With 4 bytes the result is 8
        // characters, padding included.
        System.Security.Cryptography.RNGCryptoServiceProvider crypto = new System.Security.Cryptography.RNGCryptoServiceProvider();
        byte[] buff = new byte[saltLenght];
        crypto.GetBytes(buff);
        return Convert.ToBase64String(buff);
    }

    //HashPassword密钥函数，模糊化目的文件名
    public string CreatePasswordHash(string pwd, int saltLenght)
    {
        // Appends a fresh salt to the upload name and hashes it with SHA-1 through
        // HashPasswordForStoringInConfigFile, which gives 40 hex characters. The result is
        // lowercased and cut to its first 16 characters. The value serves only as a file stem, and
        // two calls with the same name give different stems. Example: with saltLenght 4, any name
        // yields 16 lowercase hex characters, to which the upload handlers add the extension.
        string salt = CreateSalt(saltLenght);
        string saltAndPwd = pwd + salt;
        string hashedPwd = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(saltAndPwd, "sha1");
        hashedPwd = hashedPwd.ToLower().Substring(0, 16);
        return hashedPwd;
    }
}
