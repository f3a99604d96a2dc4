/*
 * Renders a WeChat-facing order submission page for the client named by the now_openid and
 * client_code query values. Page_Load rejects a request if either value is empty. It then asks
 * get_is_operator whether the openid is an internal salesperson, and a customer must also be an
 * active contact of that client. Next it fills the default address and writes either the
 * customer's own address list or a searchable list of up to ten client addresses into
 * address_content. get_is_operator also overwrites main_saler and main_saler_name, which
 * get_client_content reads, so it must run first.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;
using System.Data.SqlClient;

public partial class MIS_new_drp_weixin_out_order_submit : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{

    //进销存系统出库—订单提交
    protected string now_openid = "";
    /// <summary>
    /// Both identifiers are read from the query string on every request, postbacks included, so the
    /// page URL must keep carrying them.
    /// </summary>
    protected string client_code = "";
    
    protected string ModalContent = "";

    /// <summary>
    /// Default account used for permission checks and the client filter. get_is_operator replaces
    /// it when the openid is a salesperson with a matching userinf row.
    /// </summary>
    protected string main_saler = "jalnevik_cs";   //销售员账号
    protected string main_saler_name = "点晴_网管";   //销售员名称

    protected void Page_Load(object sender, EventArgs e)
    {
        #region 记录信息
        FilterWordNameSpace.FilterWord FilterWord_sms = new FilterWordNameSpace.FilterWord();
        // Both identifiers go through GetFilterWord before they are used in the SQL below and
        // copied into hidden fields.
        now_openid = FilterWord_sms.GetFilterWord(Request.QueryString["now_openid"]);
        client_code = FilterWord_sms.GetFilterWord(Request.QueryString["client_code"]);
        // Appending "CS" treats null and empty alike, because null + "CS" and "" + "CS" both give
        // "CS". For example, a missing client_code fails the check even when now_openid is
        // present.
        if ( ( now_openid + "CS" == "CS" )  ||  ( client_code + "CS" == "CS" ) )
        {
            HtmEndNameSpace.HtmEnd HtmEnd_ent = new HtmEndNameSpace.HtmEnd();
            HtmEnd_ent.GetAlert("openId||clientCode参数认证错误，请退出重试！");
            // Response.End stops the request here, so nothing below runs for a rejected
            // identifier.
            Response.End();
        }
        else
        {
            //获取当前系统微信绑定用户[业务员/客户]
            string now_wx_is_main_saler = get_is_operator();
            //客户只能看自己微信所绑定客户的地址（内部业务员可看任意客户）
            if (now_wx_is_main_saler + "CS" != "1CS")
            {
                // A customer passes only when an active contact row (contact_status=1) links this
                // openid to this client_code. Salespeople skip this check and may view any client.
                DataSet own_ds = new DbConnNameSpace.DbConn().GetDataSet("SELECT id FROM cdm_client_contact_inf where contact_weixin_openid='" + sql_value(now_openid) + "' and belong_client_flow_id='" + sql_value(client_code) + "' and contact_status=1", "ownTable");
                if (own_ds.Tables["ownTable"] == null || own_ds.Tables["ownTable"].Rows.Count == 0)
                {
                    HtmEndNameSpace.HtmEnd HtmEnd_own = new HtmEndNameSpace.HtmEnd();
                    HtmEnd_own.GetAlert("openId||clientCode参数认证错误，请退出重试！");
                    Response.End();
                }
            }
            // The checked identifiers are copied into hidden fields so the client page and later
            // postbacks can send them back.
            nowOpenid.Value = now_openid;
            clientCode.Value = client_code;

            //读取默认地址
            get_address();

            // The "1CS" comparison matches only the exact string "1". Any other value, null
            // included, takes the customer branch.
            if (now_wx_is_main_saler + "CS" == "1CS" )
            {
                get_client_content();    
            }
            else {
                get_address_content();
            }
            

        }
        #endregion


        // On postback the identity checks and list building above have already run before
        // save_content is called.
        if (IsPostBack)
        {
            save_content();  //提交数据
        }

    }


    /// <summary>
    /// Doubles each single quote so the value can sit inside a '...' SQL literal. For example,
    /// O'Neil becomes O''Neil. Null becomes an empty string.
    /// </summary>
    private static string sql_value(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }


    /// <summary>
    /// Shows the client's default address (default_status=1). Only the first row is used if several
    /// are marked default. With no row, the spans and hidden fields keep their markup values.
    /// </summary>
    private void get_address() {
        DbConnNameSpace.DbConn DbConn_ent = new DbConnNameSpace.DbConn();
        string strSql_sms = "SELECT id,contact_man,address,tel,default_status,client_name FROM scm_client_address where client_code='" + sql_value(client_code) + "' and default_status=1";
        DataSet ds = DbConn_ent.GetDataSet(strSql_sms, "menuTable");
        DataTable DealerItems_dt = ds.Tables["menuTable"];
        if (DealerItems_dt != null && DealerItems_dt.Rows.Count > 0)
        {
            string id = DealerItems_dt.Rows[0]["id"].ToString();
            string address = DealerItems_dt.Rows[0]["address"].ToString();
            string tel = DealerItems_dt.Rows[0]["tel"].ToString();
            string contact_man = DealerItems_dt.Rows[0]["contact_man"].ToString();
            string client_name = DealerItems_dt.Rows[0]["client_name"].ToString();

            // The spans get HTML-encoded text for display, while the hidden now_* fields get the
            // raw values for submission.
            tel_span.InnerHtml = HttpUtility.HtmlEncode(tel);
            now_tel.Value = tel;
            address_span.InnerHtml = HttpUtility.HtmlEncode(address);
            now_address.Value = address;
            contact_man_span.InnerHtml = HttpUtility.HtmlEncode(contact_man);
            now_contact_man.Value = contact_man;

            client_name_span.InnerHtml = HttpUtility.HtmlEncode(client_name);
        }


    }



    /// <summary>
    /// Builds the customer view: one clickable block per address of this client, excluding rows
    /// with state 4.
    /// </summary>
    private void get_address_content() {
        string return_str = "";

        #region 地址明细

        DbConnNameSpace.DbConn DbConn_ent = new DbConnNameSpace.DbConn();
        string strSql_sms = "SELECT id,contact_man,address,tel,default_status FROM scm_client_address where client_code='" + sql_value(client_code) + "' and state<>4";
        DataSet ds = DbConn_ent.GetDataSet(strSql_sms, "menuTable");
        DataTable DealerItems_dt = ds.Tables["menuTable"];
        if (DealerItems_dt != null && DealerItems_dt.Rows.Count > 0)
        {
            for (int i = 0; i < DealerItems_dt.Rows.Count; i++)
            {
                string id = DealerItems_dt.Rows[i]["id"].ToString();
                // Values are HTML-encoded once here because they go into both span text and hidden
                // input value attributes.
                string address = HttpUtility.HtmlEncode(DealerItems_dt.Rows[i]["address"].ToString());
                string tel = HttpUtility.HtmlEncode(DealerItems_dt.Rows[i]["tel"].ToString());
                string contact_man = HttpUtility.HtmlEncode(DealerItems_dt.Rows[i]["contact_man"].ToString());

                // The row id appears in every element id and in the choose_address call, which
                // lets client script find the hidden inputs for the chosen address.
                return_str += "<div class=\"ub ub-ac\" style=\"border-bottom: 1px solid;border-color: #BABABA;background-color: white;min-height: 3em;\" id=\"address_" + id + "\" onclick=\"choose_address('" + id + "');\">";
                return_str += "<div class=\"ub ub-ac\" style=\"width:100%;padding: 0.5em 0.3em 0.5em 0.3em; min-height: 3em;font-size: 1em;color:#000000;text-align: center;\" id=\"address_btn_" + id + "\">";
                return_str += "<table width=\"100%\" height=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">";
                return_str += "<tr><td width=\"10%\" align=\"center\" rowspan=\"3\" style=\"padding-left:0.5em;padding-right:0.5em;\"><img border=\"0\" src=\"images/address.png\" style=\"margin: auto; width: 2em;border-radius:5px;\" align=\"absmiddle\" id=\"address_img_" + id + "\"></td>";
                return_str += "<td width=\"90%\" align=\"left\" style=\"height:1em;padding-top:0.3em;padding-left:0.5em;\"><span style=\"color:gray;\">地址：</span>&nbsp;&nbsp;<span>" + address + "</span></td></tr>";
                return_str += "<tr><td align=\"left\" style=\"height:1em;padding-top:0.3em;padding-left:0.5em;\" colspan=\"2\"><span style=\"color:gray;\">联系人：</span>&nbsp;&nbsp;<span>" + contact_man + "</span></td></tr>";
                // client_code_value is left empty here because the customer's client is already
                // fixed by the query string.
                return_str += "<tr><td align=\"left\" style=\"height:1em;padding-top:0.3em;padding-left:0.5em;\" colspan=\"2\"><span style=\"color:gray;\">联系电话：</span>&nbsp;&nbsp;<span>" + tel + "</span><input type=\"hidden\" id=\"contact_man_value_" + id + "\" value=\"" + contact_man + "\"><input type=\"hidden\" id=\"tel_value_" + id + "\" value=\"" + tel + "\"><input type=\"hidden\" id=\"address_value_" + id + "\" value=\"" + address + "\"><input type=\"hidden\" id=\"client_code_value_" + id + "\" value=\"\"></td></tr>";
                return_str += "</table>";
	            return_str += "</div></div>";

                // Each pass writes the accumulated string, so after the loop the control holds
                // every row. With no rows the control is left untouched.
                address_content.Text = return_str;
            }
        }
        #endregion
    }


    /// <summary>
    /// Builds the salesperson view: a client search box followed by up to ten addresses of clients
    /// whose cooperating flag is '0'.
    /// </summary>
    private void get_client_content() {


        string return_str = "";
        return_str += "<div class=\"ub ub-ac\" style=\"border-bottom: 1px solid;border-color: #BABABA;background-color: white;min-height: 3em;\">";
        return_str += "<div class=\"ub ub-ac\" style=\"width:100%;padding: 0.5em 0.3em 0.5em 0.3em; min-height: 3em;font-size: 1em;color:#000000;text-align: center;\">";
        return_str += "<table width=\"100%\" height=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">";
        return_str += "<tr><td width=\"35%\" align=\"right\" style=\"padding-left:0.5em;\" nowrap><span style=\"color:gray;\">客户查询：</span></td>";
        return_str += "<td width=\"45%\" align=\"left\" style=\"height:1em;\"><input type=\"text\" name=\"search_client\" id=\"search_client\" value=\"\" size=\"10\" style=\"width:99%;cursor:pointer;\"></td>";
        // The search button calls search_client_submit in client script. The runat attribute
        // inside this string is sent to the browser as plain text, not processed by the server.
        return_str += "<td width=\"20%\" align=\"center\"><span class=\"btn btn-info btn-cart\" id=\"go_back\" onclick=\"javascript:search_client_submit();\" runat=\"server\" >查询</span></td></tr>";
        return_str += "</table>";
        return_str += "</div></div>";

        #region 判断该用户是否有业务员[查看权限]
        UserPopedomNameSpace.UserPopedom UserPopedom_ent = new UserPopedomNameSpace.UserPopedom();
        // The rights are looked up for main_saler, so they reflect the account resolved by
        // get_is_operator, or the default when none was found.
        int userPopedomValue_124 = UserPopedom_ent.AppGet_userpopedom(main_saler, "19.101723");  //查看自己创建的客服
        int userPopedomValue_125 = UserPopedom_ent.AppGet_userpopedom(main_saler, "19.101724");  //查看所有的客服
        int userPopedomValue_067 = UserPopedom_ent.AppGet_userpopedom(main_saler, "23.102037");  //售后平台管理员
        #endregion

        #region 地址明细查询
        DbConnNameSpace.DbConn DbConn_ent = new DbConnNameSpace.DbConn();
        string strSql_sms = "";
        // Without either of the two broader rights, the list is limited to clients whose
        // main_saler is this account. Holding either right lifts that limit.
        if (userPopedomValue_125 < 1 && userPopedomValue_067 < 1)
        {
            strSql_sms = "SELECT top 10 scm_client_address.id, scm_client_address.client_code, scm_client_address.client_name, scm_client_address.tel, scm_client_address.address, scm_client_address.contact_man, scm_client_address.state FROM scm_client_address LEFT OUTER JOIN scm_client_inf ON scm_client_inf.client_code = scm_client_address.client_code where scm_client_inf.main_saler='" + sql_value(main_saler) + "' and scm_client_inf.cooperating='0'";
        }
        else
        {
            strSql_sms = "SELECT top 10 scm_client_address.id, scm_client_address.client_code, scm_client_address.client_name, scm_client_address.tel, scm_client_address.address, scm_client_address.contact_man, scm_client_address.state FROM scm_client_address LEFT OUTER JOIN scm_client_inf ON scm_client_inf.client_code = scm_client_address.client_code where scm_client_inf.cooperating='0'";
        }
        DataSet ds = DbConn_ent.GetDataSet(strSql_sms, "menuTable");
        DataTable DealerItems_dt = ds.Tables["menuTable"];
        if (DealerItems_dt != null && DealerItems_dt.Rows.Count > 0)
        {
            for (int i = 0; i < DealerItems_dt.Rows.Count; i++)
            {
                string id = DealerItems_dt.Rows[i]["id"].ToString();
                string client_name = HttpUtility.HtmlEncode(DealerItems_dt.Rows[i]["client_name"].ToString());
                // This local shadows the client_code field, so rows carry their own client codes
                // rather than the query value.
                string client_code = HttpUtility.HtmlEncode(DealerItems_dt.Rows[i]["client_code"].ToString());
                string address = HttpUtility.HtmlEncode(DealerItems_dt.Rows[i]["address"].ToString());
                string tel = HttpUtility.HtmlEncode(DealerItems_dt.Rows[i]["tel"].ToString());
                string contact_man = HttpUtility.HtmlEncode(DealerItems_dt.Rows[i]["contact_man"].ToString());

                return_str += "<div class=\"ub ub-ac\" style=\"border-bottom: 1px solid;border-color: #BABABA;background-color: white;min-height: 3em;\" id=\"address_" + id + "\" onclick=\"choose_address('" + id + "');\">";
                return_str += "<div class=\"ub ub-ac\" style=\"width:100%;padding: 0.5em 0.3em 0.5em 0.3em; min-height: 3em;font-size: 1em;color:#000000;text-align: center;\" id=\"address_btn_" + id + "\">";
                return_str += "<table width=\"100%\" height=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">";
                return_str += "<tr><td width=\"10%\" align=\"center\" rowspan=\"4\" style=\"padding-left:0.5em;padding-right:0.5em;\"><img border=\"0\" src=\"images/address.png\" style=\"margin: auto; width: 2em;border-radius:5px;\" align=\"absmiddle\" id=\"address_img_" + id + "\"></td>";
                return_str += "<td width=\"90%\" align=\"left\" style=\"height:1em;padding-top:0.3em;padding-left:0.5em;\"><span style=\"color:gray;\">客户名称：</span>&nbsp;&nbsp;<span>" + client_name + "</span></td></tr>";
                return_str += "<tr><td align=\"left\" style=\"height:1em;padding-top:0.3em;padding-left:0.5em;\" colspan=\"2\"><span style=\"color:gray;\">地址：</span>&nbsp;&nbsp;<span>" + address + "</span></td></tr>";
                return_str += "<tr><td align=\"left\" style=\"height:1em;padding-top:0.3em;padding-left:0.5em;\" colspan=\"2\"><span style=\"color:gray;\">联系人：</span>&nbsp;&nbsp;<span>" + contact_man + "</span></td></tr>";
                // Unlike the customer view, the hidden inputs include client_name and client_code,
                // so picking a row also selects its client.
                return_str += "<tr><td align=\"left\" style=\"height:1em;padding-top:0.3em;padding-left:0.5em;\" colspan=\"2\"><span style=\"color:gray;\">联系电话：</span>&nbsp;&nbsp;<span>" + tel + "</span><input type=\"hidden\" id=\"contact_man_value_" + id + "\" value=\"" + contact_man + "\"><input type=\"hidden\" id=\"tel_value_" + id + "\" value=\"" + tel + "\"><input type=\"hidden\" id=\"address_value_" + id + "\" value=\"" + address + "\"><input type=\"hidden\" id=\"client_name_value_" + id + "\" value=\"" + client_name + "\"><input type=\"hidden\" id=\"client_code_value_" + id + "\" value=\"" + client_code + "\"></td></tr>";
                return_str += "</table>";
                return_str += "</div></div>";

                address_content.Text = return_str;
            }
        }
        #endregion


    }



    /// <summary>
    /// Returns the is_main_saler value of the first application row for this openid whose
    /// check_status is not 4. It returns "0" when there is no such row.
    /// </summary>
    private string get_is_operator(){
        string is_main_saler = "0";
        DbConnNameSpace.DbConn DbConn_ent = new DbConnNameSpace.DbConn();
        string strSql_sms = "SELECT is_main_saler,client_contract_name FROM drp_weixin_client_apply where open_id='" + sql_value(now_openid) + "' and check_status<>4";
        DataSet ds = DbConn_ent.GetDataSet(strSql_sms, "menuTable");
        DataTable DealerItems_dt = ds.Tables["menuTable"];
        if (DealerItems_dt != null && DealerItems_dt.Rows.Count > 0)
        {
            is_main_saler = DealerItems_dt.Rows[0]["is_main_saler"].ToString();       //0：客户      1：内部业务员
            // Side effect: main_saler_name is overwritten from the application row, and the
            // userinf lookup below uses it as the display name.
            main_saler_name = DealerItems_dt.Rows[0]["client_contract_name"].ToString();  //客户名称
        }
        if (is_main_saler + "CS" == "1CS")
        {
            // Resolves the salesperson's login account by matching userinf.name against the
            // contract name. When no user matches, main_saler keeps its default.
            string strSql_sms2 = "SELECT username FROM userinf where name='" + sql_value(main_saler_name) + "'";
            DataSet ds2 = DbConn_ent.GetDataSet(strSql_sms2, "userTable");
            DataTable DealerItems_dt2 = ds2.Tables["userTable"];
            if (DealerItems_dt2 != null && DealerItems_dt2.Rows.Count > 0)
            {
                main_saler = DealerItems_dt2.Rows[0]["username"].ToString();  //用户账号
            }
        }
        return is_main_saler;
    }


    /// <summary>
    /// Runs only on postback, after Page_Load has validated the identifiers and rebuilt the address
    /// data.
    /// </summary>
    private void save_content()
    {



    }


}
