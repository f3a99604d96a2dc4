/*
 * Handles one save request from a page shown in an iframe. It reads an openid, a client code, a
 * save type and the new content from the query string, then runs the SQL update that matches the
 * save type. Contact name and mobile are set on the contact row tied to both the openid and the
 * client. Telephone and company name are set on the client row, but only where a contact with that
 * openid and a contact_status of 1 belongs to it. A company name is first checked against every
 * existing client. A script may then copy the saved value into an element of the parent document.
 */
using System;
	using System.Data;
	using System.Web.Profile;
	using System.Web.Security;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using System.Web.UI.WebControls.WebParts;
	using System.Web;
	using DbConnNameSpace;
	using HtmEndNameSpace;
	using FilterWordNameSpace;

public class MIS_new_drp_iframe_weixin_client_inf_save : Page, IRequiresSessionState {
    protected HtmlForm form1;

    /// <summary>
    /// Set in Page_Load and read by every save method to scope its WHERE clause, so Page_Load must
    /// assign them before any save runs.
    /// </summary>
    protected string now_openid = "";
    protected string client_code = "";

    #region " PROFILE "

    protected DefaultProfile Profile {
        get { return (DefaultProfile)(this.Context.Profile); }
    }

    #endregion

    #region " APPLICATION "

    protected ASP.global_asax ApplicationInstance {
        get { return (ASP.global_asax)(this.Context.ApplicationInstance); }
    }

    #endregion

    protected void Page_Load(object sender, EventArgs e) {
        now_openid = Request.QueryString["now_openid"];
        client_code = Request.QueryString["client_code"];

        // Both values are required. Response.End stops the request here, so no save runs without
        // them.
        if (string.IsNullOrEmpty(now_openid) || string.IsNullOrEmpty(client_code)) {
            HtmEnd htmEnd = new HtmEnd();
            htmEnd.GetAlert("openId||clientCode参数认证错误，请退出重试！");
            Response.End();
        }

        FilterWord filterWord = new FilterWord();
        // Both values pass through the word filter before use. A save type matching none of the
        // four strings below leads to no update.
        string saveType = filterWord.GetFilterWord(Request.QueryString["save_type"]);
        string saveContent = filterWord.GetFilterWord(Request.QueryString["save_content"]);

        Response.Write(saveType);

        // The checks compare exact strings. Because the four strings differ, at most one save
        // method runs per request.
        if (saveType == "change_name") {
            save_change_name(saveContent);
        }
        if (saveType == "change_mobile") {
            save_change_moble(saveContent);
        }
        if (saveType == "change_tel") {
            save_change_tel(saveContent);
        }
        if (saveType == "change_clent_name") {
            save_change_clent_name(saveContent);
        }
    }

    /// <summary>
    /// Doubles each single quote so the value stays inside a quoted SQL literal, for example a'b
    /// becomes a''b. Null is returned as null, which concatenates as an empty string.
    /// </summary>
    private static string SqlQuote(string value) {
        return value == null ? null : value.Replace("'", "''");
    }

    private void WriteParentValue(string elementId, string value) {
        Response.Write("<script type=\"text/javascript\" language=\"javascript\">");
        // JavaScriptStringEncode escapes the value for the single-quoted script literal. The
        // element id is inserted unescaped, which is why callers pass only fixed ids.
        Response.Write("parent.document.getElementById('" + elementId + "').innerHTML='" + HttpUtility.JavaScriptStringEncode(value) + "';");
        Response.Write("</script>");
    }

    private void save_change_name(string save_content) {
        DbConn dbConn = new DbConn();
        string sql = "update cdm_client_contact_inf set contact_name='" + SqlQuote(save_content)
            + "' where contact_weixin_openid='" + SqlQuote(now_openid)
            + "' and belong_client_flow_id='" + SqlQuote(client_code)
            + "' and contact_status=1";
        int result = dbConn.ExecSQL(sql);
        if (result == 0) {
            WriteParentValue("contactName", save_content);
        }
    }

    private void save_change_moble(string save_content) {
        DbConn dbConn = new DbConn();
        string sql = "update cdm_client_contact_inf set contact_mobile='" + SqlQuote(save_content)
            + "' where contact_weixin_openid='" + SqlQuote(now_openid)
            + "' and belong_client_flow_id='" + SqlQuote(client_code)
            + "' and contact_status=1";
        int result = dbConn.ExecSQL(sql);
        if (result == 0) {
            WriteParentValue("contactMobile", save_content);
        }
    }

    private void save_change_tel(string save_content) {
        DbConn dbConn = new DbConn();
        // The exists subquery limits the update to the client that has a contact with this openid
        // and a contact_status of 1. Without it, any client code could be changed.
        string sql = "update crm_client set cTel='" + SqlQuote(save_content)
            + "' where c_flow_id='" + SqlQuote(client_code) + "'"
            + " and exists (select 1 from cdm_client_contact_inf where contact_weixin_openid='" + SqlQuote(now_openid)
            + "' and belong_client_flow_id=crm_client.c_flow_id and contact_status=1)";
        int result = dbConn.ExecSQL(sql);
        if (result == 0) {
            WriteParentValue("clientTel", save_content);
        }
    }

    private void save_change_clent_name(string save_content) {
        int exists = 0;
        DbConn dbConn = new DbConn();
        // Looks for an exact company-name match across all clients. A single row is enough to
        // block the rename.
        string checkSql = "select top 1 cCompany from CRM_client where cCompany='" + SqlQuote(save_content) + "'";
        HtmEnd htmEnd = new HtmEnd();
        DataSet dataSet = dbConn.GetDataSet(checkSql, "companyTable");
        DataTable companyTable = dataSet.Tables["companyTable"];
        // The named table may be missing or empty; both cases count as no conflict.
        if (companyTable != null && companyTable.Rows.Count > 0) {
            exists = 1;
            htmEnd.GetAlert("客户：“" + save_content + "”已存在！请重新修改。");
        }

        // The flag skips the update once the duplicate alert has been written.
        if (exists == 0) {
            string sql = "update crm_client set cCompany='" + SqlQuote(save_content)
                + "' where c_flow_id='" + SqlQuote(client_code) + "'"
                + " and exists (select 1 from cdm_client_contact_inf where contact_weixin_openid='" + SqlQuote(now_openid)
                + "' and belong_client_flow_id=crm_client.c_flow_id and contact_status=1)";
            int result = dbConn.ExecSQL(sql);
            if (result == 0) {
                WriteParentValue("clientName", save_content);
            }
        }
    }
}
