/*
 * Handles a customer's real-name application page opened with an openId in the query string. On
 * the first request it rejects an empty openId, shows any earlier application that does not have
 * check_status 4 and hides the submit button if one exists, then renders the CRM_area rows as
 * clickable blocks. On postback with save_me set to yes, it checks for an earlier application
 * again, inserts the filtered form values into drp_weixin_client_apply and, when ExecSQL returns
 * 0, emails the collected users a link to the new record. The openId travels from the query string
 * to the hidden open_id field and back as Request.Form["open_id"].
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
using DbConnNameSpace;
using FilterWordNameSpace;
using HtmEndNameSpace;
using Send_in_mailNamespace;
using AllAroundinfoNameSpace;

public class MIS_new_drp_weixin_client_apply: System.Web.UI.Page
{
    /// <summary>
    /// Page controls; history_apply writes the latest stored application into these text, hidden
    /// and label controls.
    /// </summary>
    protected HtmlInputText client_name;
    protected HtmlInputText client_contract_name;
    protected HtmlInputText client_contract_phone;
    protected HtmlInputHidden area_innerid;
    protected HtmlInputHidden area_all_code;
    protected HtmlInputText area_all_name;
    protected HtmlInputText client_address;
    protected Label remark;
    protected Label address_content;
    /// <summary>
    /// Carries the filtered openId from the first request into the postback, where send_apply reads
    /// it back from the form.
    /// </summary>
    protected HtmlInputHidden open_id;
    protected HtmlInputText submit_button;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            FilterWord objFilter = new FilterWord();
            string request_open_id = objFilter.GetFilterWord(Request.QueryString["openId"]);
            HtmEnd objEnd = new HtmEnd();
            // Appending "CS" makes a null and an empty string both compare equal, so either one
            // stops the page here.
            if (request_open_id + "CS" == "CS")
            {
                objEnd.GetAlert("openId参数认证错误，请退出重试！");
                // Response.End stops the response; the return keeps the rest of the method from
                // running if control comes back.
                Response.End();
                return;
            }
            open_id.Value = request_open_id;
            //检验是否提交
            int apply_num = history_apply(request_open_id);

            get_address_content();
        }
        else
        {
            // Every postback goes here; nothing is saved unless the form also posts save_me=yes.
            send_apply();
        }
    }
    /// <summary>
    /// Builds one HTML block per area row, ordered by area_all_code, and puts the concatenated
    /// markup into the address_content label.
    /// </summary>
    private void get_address_content()
    {
        string str_result = "";
        DbConn objCon = new DbConn();
        string sql = "SELECT id,inner_id,area_all_code,area_short_name,area_full_name FROM CRM_area order by area_all_code asc";
        #region 区域记录
        DataSet objDataSet = objCon.GetDataSet(sql, "menuTable");
        DataTable myDataTable = objDataSet.Tables["menuTable"];
        if (myDataTable != null && myDataTable.Rows.Count > 0)
        {
            // Element ids and the choose_address argument all use the row's id, so row 7 yields
            // address_7, area_all_code_7, inner_id_7 and so on.
            for (int i = 0; i < myDataTable.Rows.Count; i++)
            {
                string id = myDataTable.Rows[i]["id"].ToString();
                string inner_id = myDataTable.Rows[i]["inner_id"].ToString();
                string area_all_code = myDataTable.Rows[i]["area_all_code"].ToString();
                string area_short_name = myDataTable.Rows[i]["area_short_name"].ToString();
                string area_full_name = myDataTable.Rows[i]["area_full_name"].ToString();
                str_result = str_result + "<div class=\"ub ub-ac\" style=\"border-bottom: 1px solid;border-color: #BABABA;background-color: white;min-height: 3em;\" id=\"address_" + id + "\" onclick=\"choose_address('" + id + "');\">";
                str_result = str_result + "<div class=\"ub ub-ac\" style=\"width:100%;padding: 0.5em 0.3em 0.5em 0.3em; min-height: 3em;font-size: 1em;color:#000000;text-align: center;\" id=\"address_btn_" + id + "\">";
                str_result = str_result + "<table width=\"100%\" height=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">";
                str_result = str_result + "<tr><td width=\"10%\" align=\"center\" rowspan=\"3\" style=\"padding-left:0.5em;padding-right:0.5em;\"><img border=\"0\" src=\"images/address.png\" style=\"margin: auto; width: 2em;border-radius:5px;\" align=\"absmiddle\" id=\"address_img_" + id + "\"></td><td width=\"90%\" align=\"left\" style=\"height:1em;padding-top:0.3em;padding-left:0.5em;\">";
                str_result = str_result + "<span style=\"color:gray;\">区域：</span>&nbsp;&nbsp;<span>" + area_full_name + "</span><input type=\"hidden\" id=\"area_short_name_" + id + "\" name=\"area_short_name_" + id + "\" value=\"" + area_short_name + "\" /><input type=\"hidden\" id=\"area_all_code_" + id + "\" name=\"area_all_code_" + id + "\" value=\"" + area_all_code + "\" /><input type=\"hidden\" id=\"inner_id_" + id + "\" name=\"inner_id_" + id + "\" value=\"" + inner_id + "\" />";
                str_result = str_result + "</td></tr>";
                str_result = str_result + "</table>";
                str_result = str_result + "</div>";
                str_result = str_result + "</div>";
                // This assignment runs inside the loop, so the label ends up holding every block;
                // with no rows the label is never assigned.
                address_content.Text = str_result;
            }
        }
        #endregion
    }
    private void send_apply()
    {
        string save_me = Request.Form["save_me"];
        if (save_me == "yes")
        {
            DbConn objCon = new DbConn();
            FilterWord objFilter = new FilterWord();
            HtmEnd objEnd = new HtmEnd();

            // The openId comes from the posted hidden field, not from the query string, and only
            // EscapeSql is applied to it.
            string open_id = Request.Form["open_id"];
            //检验是否提交
            int apply_num = history_apply(open_id);
            // A return value of 1 means an earlier application with check_status other than 4
            // exists, so the user is redirected and no row is inserted.
            if (apply_num == 1)
            {
                objEnd.GetAlertUrl("请不要返回重复提交申请信息，浏览产品或关闭公众号等待审批后再下单！", "/mis/new_drp/weixin_redirect.aspx?request_url=weixin_product_list");
                return;
            }

            string client_name = objFilter.GetFilterWord(Request.Form["client_name"]);
            string client_contract_name = objFilter.GetFilterWord(Request.Form["client_contract_name"]);
            string client_contract_phone = objFilter.GetFilterWord(Request.Form["client_contract_phone"]);
            string client_address = objFilter.GetFilterWord(Request.Form["client_address"]);
            string area_innerid = objFilter.GetFilterWord(Request.Form["area_innerid"]);
            string area_all_code = objFilter.GetFilterWord(Request.Form["area_all_code"]);
            string area_all_name = objFilter.GetFilterWord(Request.Form["area_all_name"]);

            // Only open_id goes through EscapeSql; the other values rely on GetFilterWord.
            string sql = "insert into drp_weixin_client_apply (open_id,client_name,client_contract_name,client_contract_phone,client_address,area,area_innerid,area_all_code) values ('" + EscapeSql(open_id) + "','" + client_name + "','" + client_contract_name + "','" + client_contract_phone + "','" + client_address + "','" + area_all_name + "','" + area_innerid + "','" + area_all_code + "');";
            int a = objCon.ExecSQL(sql);
            // The alert, the mail and the redirect all run only when ExecSQL returns 0.
            if (a == 0)
            {
                #region 提示信息并发送邮件
                Send_in_mail objSendEmail = new Send_in_mail();
                AllAroundinfo objAroundinfo = new AllAroundinfo();
                string company_domain = objAroundinfo.Get_allaroundinfo(100022, 0);
                string username_get = get_email_username("23.102158", company_domain);
                if (username_get + "CS" != "CS")//如果管理部人员不为空，则发送邮件
                {
                    // Turns the comma list into addresses: "a,b" becomes "a,b," and then
                    // "a@domain,b@domain,", leaving a trailing comma.
                    string send_email_username = (username_get + ",").Replace(",", "@" + company_domain + ",");
                    // MAX over this openId's rows is read as the id of the row just inserted; an
                    // aggregate always returns one row, so Rows[0] exists even when the id is
                    // null.
                    string apply_id = objCon.GetDataSet("select max(id) as id from drp_weixin_client_apply where open_id='" + EscapeSql(open_id) + "'", "idTable").Tables["idTable"].Rows[0]["id"].ToString();//新申请的ID，审核页按ID打开
                    string title = client_name + "当前申请了微信实名认证，请审批！";//邮件标题
                    // The link opens client_apply_check.aspx for that id, and the contact phone is
                    // the visible link text.
                    string content = client_name + "于 " + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " 由" + client_contract_name + "申请了微信实名认证，请立即审批！<br><br>手机号码 ：<a href=\"/mis/new_drp/client_apply_check.aspx?id=" + apply_id + "\" target=\"_blank\"><span style='color:red;font-size:12pt;font-weight:bold;'>" + client_contract_phone + "</span></a><br>联系地址：<br>" + client_address + "<br><br><P align=right>点晴MIS系统管理员<br>" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "</P><br><br><br><P align=center><font color=red><b>本信息为点晴MIS系统自动生成，请勿回复！</b></font></P>";//邮件内容
                    objSendEmail.Send_mail(send_email_username, title, content);//发送邮件给指定的email_address，邮箱间用"，"号分割
                }
                #endregion

                objEnd.GetAlertUrl("申请成功，请等待审批！", "/mis/new_drp/weixin_redirect.aspx?request_url=weixin_product_list");
            }
        }
    }
    /// <summary>
    /// Collects usernames for the given Y_InterID where popedom is 1. It adds each row's own
    /// username and every userinf user whose main or assisting position matches that row's
    /// position_inner_id. The names are joined with commas and may repeat.
    /// </summary>
    private string get_email_username(string pepodom_interid, string company_domain)
    {
        string username_str = "";

        DbConn objCon = new DbConn();
        string sql = "SELECT position_inner_id,username FROM popedom_user WHERE (Y_InterID ='" + pepodom_interid + "') and popedom=1";
        #region 记录
        DataSet objDataSet = objCon.GetDataSet(sql, "menuTable");
        DataTable myDataTable = objDataSet.Tables["menuTable"];
        if (myDataTable != null && myDataTable.Rows.Count > 0)
        {
            for (int i = 0; i < myDataTable.Rows.Count; i++)
            {
                string position_inner_id = myDataTable.Rows[i]["position_inner_id"].ToString();
                string username = myDataTable.Rows[i]["username"].ToString();
                if (username + "CS" != "CS")
                {
                    // Each name is added with a leading comma, so rows "a" and then "b" give
                    // ",a,b".
                    username_str = username_str + "," + username;
                }
                if (position_inner_id + "CS" != "CS")
                {
                    // position_inner_id is read from the database and placed directly into the
                    // query text.
                    string sql_userStr = "select username from userinf where position_inner_id='" + position_inner_id + "' or assist_position_inner_id='" + position_inner_id + "'";
                    #region 岗位用户
                    DataSet objDataSet_user = objCon.GetDataSet(sql_userStr, "positionTable");
                    DataTable myDataTable_user = objDataSet_user.Tables["positionTable"];
                    if (myDataTable_user != null && myDataTable_user.Rows.Count > 0)
                    {
                        for (int j = 0; j < myDataTable_user.Rows.Count; j++)
                        {
                            string this_user = myDataTable_user.Rows[j]["username"].ToString();
                            if (this_user + "CS" != "CS")
                            {
                                username_str = username_str + "," + this_user;
                            }
                        }
                    }
                    #endregion
                }
            }
        }
        #endregion
        // Example: ",a,b,c" loses its first character and becomes "a,b,c"; the empty-string check
        // stops Left and Right from running on an empty value.
        if (username_str + "CS" != "CS")
        {
            if (Left(username_str, 1) == ",")
            {
                username_str = Right(username_str, username_str.Length - 1);
            }
        }
        // Names are only ever added with a leading comma, so the trailing-comma branch matters
        // only if a stored username itself ends with a comma.
        if (username_str + "CS" != "CS")
        {
            if (Right(username_str, 1) == ",")
            {
                username_str = Left(username_str, username_str.Length - 1);
            }
        }
        return username_str;
    }
    /// <summary>
    /// Returns 1 if the openId has any application whose check_status is not 4, otherwise 0.
    /// Because rows are sorted by id descending, Rows[0] is the newest one, and its values are
    /// copied into the form controls.
    /// </summary>
    private int history_apply(string open_id)
    {
        int num = 0;
        DbConn objCon = new DbConn();
        string sql = "SELECT * FROM drp_weixin_client_apply WHERE (open_id ='" + EscapeSql(open_id) + "') and check_status<>4 order by id desc";
        DataSet objDataSet = objCon.GetDataSet(sql, "menuTable");
        DataTable myDataTable = objDataSet.Tables["menuTable"];
        if (myDataTable != null && myDataTable.Rows.Count > 0)
        {
            // This also runs on postback through send_apply, so the controls are filled there as
            // well.
            submit_button.Visible = false;//隐藏提交按钮
            client_name.Value = myDataTable.Rows[0]["client_name"].ToString();
            client_contract_name.Value = myDataTable.Rows[0]["client_contract_name"].ToString();
            client_contract_phone.Value = myDataTable.Rows[0]["client_contract_phone"].ToString();
            client_address.Value = myDataTable.Rows[0]["client_address"].ToString();
            area_all_name.Value = myDataTable.Rows[0]["area"].ToString();
            area_all_code.Value = myDataTable.Rows[0]["area_all_code"].ToString();
            area_innerid.Value = myDataTable.Rows[0]["area_innerid"].ToString();
            remark.Text = "您已经通过实名认证或认证信息正在审批中，如有疑问请联系客服。";
            num = 1;//存在提交
        }
        return num;
    }
    /// <summary>
    /// Doubles single quotes so the value stays inside a quoted SQL literal, for example O'Neil
    /// becomes O''Neil; null becomes an empty string.
    /// </summary>
    private string EscapeSql(string value)
    {
        if (value == null)
        {
            return "";
        }
        return value.Replace("'", "''");
    }
    /// <summary>
    /// Returns the first length characters, for example Left("abc", 2) gives "ab". An empty param
    /// returns "", and a length larger than param.Length makes Substring throw.
    /// </summary>
    private string Left(String param, int length)
    {
        String result = "";
        if (param.Length > 0)
        {
            result = param.Substring(0, length);
        }
        return result;
    }
    /// <summary>
    /// Returns the last length characters, for example Right("abc", 2) gives "bc". An empty param
    /// returns "", and a length larger than param.Length makes Substring throw.
    /// </summary>
    private string Right(String param, int length)
    {
        String result = "";
        if (param.Length > 0)
        {
            result = param.Substring(param.Length - length, length);
        }
        return result;
    } 
}
