/*
 * Accepts a WeChat order submission, checks that the caller may order for the given client, and
 * saves the order header and its line items in one database call. On success it notifies the
 * client's WeChat contacts and mails approvers, then writes a one-element JSON array holding
 * either save_success with the new order id or save_error. Page_Load runs get_is_operator before
 * get_show_result, because the save reads the is_operator, main_saler and main_saler_name fields
 * that get_is_operator fills. Blank checks use value + "CS" == "CS", which is true for both null
 * and empty strings.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using DbConnNameSpace;
using WeixinfuwuNameSpace;


public partial class MIS_new_drp_ajax_weixin_out_order_submit_save : System.Web.UI.Page
{
    /// <summary>
    /// Filled by get_is_operator and written into the order header as inputor and input_name;
    /// main_saler stays empty unless the openid is marked as main saler and a matching user name is
    /// found.
    /// </summary>
    protected string main_saler = "";
    protected string main_saler_name="";
    /// <summary>
    /// Holds "1" only when get_is_operator finds the openid marked as main saler; any other value
    /// makes get_show_result require the openid to be bound to the client.
    /// </summary>
    protected string is_operator = "0";
    #region 页面加载
    protected void Page_Load(object sender, EventArgs e)
    {
        int showerrInfo = 0;
        //检测特殊字符
        FilterWordNameSpace.FilterWord filterWord = new FilterWordNameSpace.FilterWord();
        string now_client_code = filterWord.GetFilterWord(Request["client_code"]);
        string now_openid = filterWord.GetFilterWord(Request["now_openid"]);
        string cart_info = Request["cart_info"];
        // If client_code, now_openid or cart_info is null or empty, only "info_error" is written
        // and nothing is saved.
        if (now_client_code + "CS" == "CS" || now_openid + "CS" == "CS" || cart_info + "CS" == "CS")
        {
            Response.Write("info_error");
            showerrInfo = 1;
        }
        if (showerrInfo == 0)
        {
            //取是否主管
            is_operator = get_is_operator(now_openid);

            string show_result = get_show_result(now_client_code, now_openid, cart_info);
            Response.Write("[" + show_result + "]");
        }
    }
    #endregion
    #region 数据查询
    /// <summary>
    /// save_status starts at 1, so any path that skips the save, such as a cleared cart, reports
    /// save_error.
    /// </summary>
    private string get_show_result(string client_code, string now_openid, string cart_info)
    {
        string show_result = "";
        int save_status = 1;
        //检测特殊字符
        FilterWordNameSpace.FilterWord filterWord = new FilterWordNameSpace.FilterWord();
        HtmlToNtextNameSpace.HtmlToNtext htmlToText = new HtmlToNtextNameSpace.HtmlToNtext();
        string now_contact_man = filterWord.GetFilterWord(Request["now_contact_man"]);
        string now_tel = filterWord.GetFilterWord(Request["now_tel"]);
        string now_address = filterWord.GetFilterWord(Request["now_address"]);
        string message_remark = Request["message_remark"];
        //取得订单流水号
        string out_order_id = System.DateTime.Now.ToString("yyyyMMddHHmmss") + "_" +now_openid;
        // A non-blank now_client_code from the request takes precedence; otherwise client_code is
        // used. The order id above is fourteen time digits, an underscore and the openid, so two
        // submissions from one openid in the same second get the same id.
        string now_client_code = Request["now_client_code"];
        if (now_client_code + "CS" == "CS")
        {
            now_client_code = client_code;
        }
        DbConn Conn = new DbConnNameSpace.DbConn();
        //客户只能为自己微信所绑定的客户下单（内部业务员可为任意客户下单），否则不保存
        if (is_operator + "CS" != "1CS")
        {
            // The row can match only when now_client_code equals client_code and the openid is an
            // active contact (contact_status=1) of that client; with no match cart_info is
            // emptied, so no insert runs and save_error is returned.
            DataSet own_ds = Conn.GetDataSet("SELECT id FROM cdm_client_contact_inf where contact_weixin_openid='" + SqlText(now_openid) + "' and belong_client_flow_id='" + SqlText(now_client_code) + "' and belong_client_flow_id='" + SqlText(client_code) + "' and contact_status=1", "ownTable");
            if (own_ds.Tables["ownTable"] == null || own_ds.Tables["ownTable"].Rows.Count == 0)
            {
                cart_info = "";
            }
        }
        //转换cart_info中的 ，保证开始与结束符合
        if (cart_info + "CS" != "CS")
        {
            // One leading and one trailing comma are removed, so ",a$b$c$d$e," becomes
            // "a$b$c$d$e"; repeated commas at either end are only trimmed once.
            if (Left(cart_info, 1) == ",")
            {
                cart_info = Right(cart_info, cart_info.Length - 1);
            }
        }
        if (cart_info + "CS" != "CS")
        {
            if (Right(cart_info, 1) == ",")
            {
                cart_info = Left(cart_info, cart_info.Length - 1);

            }
        }
        if (cart_info + "CS" != "CS")
        {
            ZeroFormatNamespace.ZeroFormat zeroFormat = new ZeroFormatNamespace.ZeroFormat();
            #region  保存订单
            //保存主表
            string sql1 = "insert into drp_weixin_client_order (order_id, client_code, contact_man, tel, address, remark, orderstat, weixin_openid, inputor, input_name, input_time) values ('" + SqlText(out_order_id) + "','" + SqlText(now_client_code) + "', '" + SqlText(now_contact_man)+"', '" + SqlText(now_tel)+"', '" + SqlText(now_address)+"', '" + SqlText(message_remark)+"', '0', '" + SqlText(now_openid)+"', '"+SqlText(main_saler)+"', '"+SqlText(main_saler_name)+"', '" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');";
            // All line inserts are appended to sql2 and sent together with the header insert
            // (orderstat '0') in the single ExecSQL call below.
            string sql2 = "";
            // Each comma-separated item must carry at least five $-separated fields, or indexing
            // throws IndexOutOfRangeException; "12$P01$3$9.5$0" gives product 12, code P01, count
            // 3, price 9.5, type 0, and any extra fields are ignored.
            foreach (string matchstr in System.Text.RegularExpressions.Regex.Split(cart_info, ",", RegexOptions.IgnoreCase))
            {
                //拆分cart_info
                string[] cart_infoList = matchstr.Split(new Char[]{'$'});
                string product_id=cart_infoList[0];
                string product_code=cart_infoList[1];
                string product_count=cart_infoList[2];
                string product_price=cart_infoList[3];
                string product_type=cart_infoList[4];
                sql2 = sql2 + "insert into drp_weixin_client_order_list (order_id, product_id, product_code, product_count, product_price,product_type) values ('" + SqlText(out_order_id) + "','" + SqlText(product_id) + "', '" + SqlText(product_code) + "', '" + SqlText(product_count) + "', '" + SqlText(product_price) + "','" + SqlText(product_type) + "');";
            }
            // The code treats a return of 0 as success; only then are the WeChat message and
            // approval mail sent.
            save_status = Conn.ExecSQL(sql1+";"+sql2);
            if (save_status == 0)
            {
                //给客户发送订单信息
                send_weixin(client_code, now_openid, out_order_id);
                //发送审批
                #region  发送审批
                Send_in_mailNamespace.Send_in_mail send_in_mail = new Send_in_mailNamespace.Send_in_mail();
                AllAroundinfoNameSpace.AllAroundinfo allAroundinfo = new AllAroundinfoNameSpace.AllAroundinfo();
                string company_domain = allAroundinfo.Get_allaroundinfo(100022, 0);
                // Approver usernames come back comma-joined; when none are found no mail is sent.
                string exec_email = get_email_username("23.102049", company_domain);
                if (exec_email + "CS" != "CS")
                {
                    // Each username gets "@" plus company_domain: a comma inside the list becomes
                    // "@domain," and the suffix covers the last one, so two usernames yield two
                    // full addresses joined by a comma.
                    exec_email = exec_email.Replace(",", "@"+company_domain+",") + "@" + company_domain;
                    string mail_subject = client_code+"提交了新的订单，请审批！";
                    // Contact, address and phone are inserted as filtered, the remark is
                    // HtmlEncoded, and the order id links to order_product_add.asp for approval.
                    string mail_content = client_code + "于 " + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " 由"+now_contact_man+"提交了新的订单，请立即审批！<br><br>客户订单码 ：<a href=\"/mis/mrp/order_product_add.asp?out_order_id=" + out_order_id + "\" target=\"_blank\"><span style='color:red;font-size:12pt;font-weight:bold;'>" + out_order_id + "</span></a><br>联系地址：" + now_address + "<br>联系电话：" + now_tel + "<br>客户留言：" + HttpUtility.HtmlEncode(message_remark)+"<br><br><P align=right>示例MIS系统管理员<br>" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "</P><br><br><br><P align=center><font color=red><b>本信息为示例MIS系统自动生成，请勿回复！</b></font></P>";
                    send_in_mail.Send_mail(exec_email, mail_subject, mail_content);
                }
                #endregion
            }
            #endregion
        }
        if (save_status == 0)
        { 
            // The result is a single JSON object, so the comma trimming below leaves it unchanged
            // because it starts with "{" and ends with "}".
            show_result = show_result + "{\"save_result\":\"save_success\",\"out_order_id\":\"" + out_order_id + "\"}";
        }
        else
        {
            show_result = show_result + "{\"save_result\":\"save_error\"}";
        }
        if (show_result + "CS" != "CS")
        {
            if (Left(show_result, 1) == ",")
            {
                show_result = Right(show_result, show_result.Length - 1);
            }
        }
        if (show_result + "CS" != "CS")
        {
            if (Right(show_result, 1) == ",")
            {
                show_result = Left(show_result, show_result.Length - 1);

            }
        }
        return show_result;    
    }
    #endregion
    #region 发送电子订单
    /// <summary>
    /// The site host comes from all_around_information row 100234; if it is empty no message is
    /// sent. Messages go to every active contact of client_code that has an openid, not only the
    /// submitter.
    /// </summary>
    private void send_weixin(string client_code, string now_openid, string out_order_id)
    {
        //取自己域名地址
        DbConn Conn=new DbConn();
        string home_url = "";
        string sqlstr0 = "SELECT info_content_0 FROM all_around_information WHERE interid='100234'";
        DataSet ds_aa = Conn.GetDataSet(sqlstr0, "pTable");
        DataTable dt_aa = ds_aa.Tables["pTable"];
        if (dt_aa != null && dt_aa.Rows.Count > 0)
        {
            home_url = dt_aa.Rows[0]["info_content_0"].ToString();
        }

        if (home_url != "")
        {
            string to_openid = get_contact_openid(client_code);
            if (to_openid + "CS" != "CS")
            {
                string[] to_openidList = Regex.Split(to_openid, ",", RegexOptions.IgnoreCase);
                for (int i = 0; i < to_openidList.Length; i++)
                {
                    Weixinfuwu Weixinfuwu = new Weixinfuwu();
                    // One template message per openid; its link carries out_order_id, that
                    // recipient's openid and client_code to weixin_out_order_info.aspx.
                    Weixinfuwu.SendWexinMsgNew2("您好，您当前已经成功下达一份订单", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "", "您当前成功下达一份订单，我司会尽快审核安排送货，请耐心等待。", "订单详情信息查询，请点击查询！", to_openidList[i] + "", "http://" + home_url + "/mis/new_drp/weixin_out_order_info.aspx?out_order_id=" + out_order_id + "&now_openid=" + to_openidList[i] + "&client_code=" + client_code + "");
                }
            }
        }
    }
    #endregion
    #region 取客户的所有微信openid
    /// <summary>
    /// Returns the openids of active contacts of client_code with a non-empty openid, comma-joined
    /// in query order, or "" when there are none.
    /// </summary>
    private string get_contact_openid(string client_code)
    {
        string openid = "";
        DbConn Conn = new DbConn();
        string sqlstr = "SELECT belong_client_name,contact_weixin_openid from cdm_client_contact_inf where belong_client_flow_id='" + SqlText(client_code) + "' and contact_status=1 and contact_weixin_openid<>'' and (contact_weixin_openid is not null);";
        DataSet ds = Conn.GetDataSet(sqlstr, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            for (int d = 0; d < dt.Rows.Count; d++)
            {
                // Each value is prefixed with a comma, so the leading comma is stripped below,
                // e.g. ",x,y" becomes "x,y".
                openid = openid + "," + dt.Rows[d]["contact_weixin_openid"].ToString();
            }
        }

        if (openid + "CS" != "CS")
        {
            if (Left(openid, 1) == ",")
            {
                openid = Right(openid, openid.Length - 1);
            }
        }
        if (openid + "CS" != "CS")
        {
            if (Right(openid, 1) == ",")
            {
                openid = Left(openid, openid.Length - 1);

            }
        }
        return openid;
    }
    #endregion
    #region 取操作者email
    /// <summary>
    /// For each popedom_user row with popedom=1 under the given interid, collects that row's
    /// username plus every userinf username holding its position, comma-joined; duplicates are
    /// kept.
    /// </summary>
    private string get_email_username(string pepodom_interid,string company_domain)
    {
        string email_username = "";
        DbConn Conn = new DbConn();
        string sqlstr = "SELECT position_inner_id,username FROM popedom_user WHERE (Y_InterID ='"+SqlText(pepodom_interid)+"') and popedom=1";
        DataSet ds = Conn.GetDataSet(sqlstr, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string position_inner_id = dt.Rows[i]["position_inner_id"].ToString();
                string username = dt.Rows[i]["username"].ToString();
                if (username + "CS" != "CS")
                {
                    email_username = email_username + "," + username;
                }
                if (position_inner_id + "CS" != "CS")
                {
                    //按位置取
                    string executesql1 = "select username from userinf where position_inner_id='" + SqlText(position_inner_id) + "' or assist_position_inner_id='"+SqlText(position_inner_id)+"'";
                    // Users match on either their main or their assist position, so one person can
                    // be added for both roles.
                    DataSet ds1 = Conn.GetDataSet(executesql1, "positionTable");
                    DataTable dt1 = ds1.Tables["positionTable"];
                    if (dt1 != null && dt1.Rows.Count > 0)
                    {
                        for (int j = 0; j < dt1.Rows.Count; j++)
                        {
                            string username1 = dt1.Rows[j]["username"].ToString();
                            if (username1 + "CS" != "CS")
                            {
                                email_username = email_username + "," + username1;
                            }
                        }

                    }

                }
            }
        }
        if (email_username + "CS" != "CS")
        {
            if (Left(email_username, 1) == ",")
            {
                email_username = Right(email_username, email_username.Length - 1);
            }
        }
        if (email_username + "CS" != "CS")
        {
            if (Right(email_username, 1) == ",")
            {
                email_username = Left(email_username, email_username.Length - 1);

            }
        }
        return email_username;
    }
    #endregion
    #region 取是不是主管
    /// <summary>
    /// Reads the first apply record of the openid whose check_status is not 4 and returns its
    /// is_main_saler value, "0" when none exists.
    /// </summary>
    private string get_is_operator(string now_openid)
    {
        string is_main_saler = "0";
        DbConn Conn = new DbConn();
        string sqlstr = "SELECT is_main_saler,client_contract_name FROM drp_weixin_client_apply where open_id='" + SqlText(now_openid) + "' and check_status<>4";
        DataSet ds = Conn.GetDataSet(sqlstr, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            is_main_saler = dt.Rows[0]["is_main_saler"].ToString();
            // main_saler_name is set from this record even when is_main_saler is not "1".
            main_saler_name = dt.Rows[0]["client_contract_name"].ToString();
        }
        if (is_main_saler + "CS" == "1CS")
        {
            // The user is found by display name and the first match's username becomes main_saler;
            // with no match main_saler stays empty.
            string executesql1 = "SELECT username FROM userinf where name='" + SqlText(main_saler_name) + "'";
            DataSet ds1 = Conn.GetDataSet(executesql1, "userTable");
            DataTable dt1 = ds1.Tables["userTable"];
            if (dt1 != null && dt1.Rows.Count > 0)
            {
                main_saler = dt1.Rows[0]["username"].ToString();
            }

        }
        return is_main_saler;
    }
    #endregion
    #region 截取部分字符
    //截取左边部分
    private string Left(string param, int length)
    {
        // Returns "" for an empty string; length must lie between 0 and param.Length or Substring
        // throws ArgumentOutOfRangeException, and a null param throws, so callers run their blank
        // checks first.
        string result = "";
        if (param.Length > 0)
        {
            result = param.Substring(0, length);
        }
        return result;
    }
    //截取右边部分
    private string Right(string param, int length)
    {
        string result = "";
        if (param.Length > 0)
        {
            // Takes the last length characters, so Right(",ab", 2) yields "ab", which is how
            // callers drop a leading comma.
            result = param.Substring(param.Length - length, length);
        }
        return result;
    }
    #endregion
    #region SQL文本转义
    private string SqlText(string value)
    {
        // Doubles single quotes so a value fits inside a quoted SQL literal, e.g. it's becomes
        // it''s; null becomes "".
        return value == null ? "" : value.Replace("'", "''");
    }
    #endregion
}
