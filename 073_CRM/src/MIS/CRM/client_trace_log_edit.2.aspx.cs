/*
 * Prepares the form for adding or editing a client visit (trace) log. Nothing is set up without a
 * session "uuid", and setup runs only on the first request, not on postback. The "opr" query value
 * picks the button label and its confirm handler. Three dropdowns are filled from system code
 * lists. A "trace_log_id" loads that log into the fields; without one, "client_flow_id" loads the
 * client and builds one checkbox per contact.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using TransDB;
using storage_class;
using System.Text;

public partial class MIS_crm_client_trace_log_edit : System.Web.UI.Page
{
    protected DataTable user = new DataTable();
    protected ca_uuid ca = new ca_uuid();
    protected string event_type = "client_sales";
    /**
     * 页面初始化时的显示及相关操作
     */
    protected void Page_Load(object sender, EventArgs e)
    {
        // With no "uuid" in session the page returns before any setup, so the button keeps its
        // markup label and the dropdowns stay empty.
        if (Session["uuid"] == null) return;

        if (!Page.IsPostBack)
        {
            //根据参数判断是添加还是修改，并配置相关按钮操作等
            if (Request.QueryString["opr"] == "add")
            {
                this.add_button.Value = "添加";
                this.add_button.Attributes["onclick"] = "javascript: if (window.confirm('你确定要添加该拜访记录吗？')) {fn_Add_Form();}";
            }
            else if (Request.QueryString["opr"] == "edit")
            {
                this.add_button.Value = "编辑";
                this.add_button.Attributes["onclick"] = "javascript: if (window.confirm('你确定要编辑本拜访记录吗？')) {fn_Add_Form();}";
            }
            else
            {
                this.add_button.Value = "未知";
                // Any other or missing "opr" shows "未知", and returning false cancels the click, so
                // the form cannot be sent from this button.
                this.add_button.Attributes["onclick"] = "return false;";
            }


            //写入拜访记录相关下拉菜单
            foreach (DataRow rec_dataRowView in SystemCode.getCodeName(CRM_Code.TRACELOG_KIND))
            {
                this.rKind.Items.Add(code_item(rec_dataRowView));
            }
            foreach (DataRow rec_dataRowView in SystemCode.getCodeName(CRM_Code.TRACELOG_TYPE))
            {
                this.rType.Items.Add(code_item(rec_dataRowView));
            }
            foreach (DataRow rec_dataRowView in SystemCode.getCodeName(CRM_Code.TRACELOG_RESULT))
            {
                this.rResult.Items.Add(code_item(rec_dataRowView));
            }
            // Built before the emptiness check, but only run when "trace_log_id" is present;
            // sql_text doubles any quote in the id.
            string strQuery_client_trace_log = String.Format("select * from [dbo].[MG_R_CLIENT_TRACE_LOG] where id ='{0}' ", sql_text(Request.QueryString["trace_log_id"]));
            if (!String.IsNullOrEmpty(Request.QueryString["trace_log_id"]))
            {
                using (DataTable dataTable_client_trace_log = DbHelperSQL.GetDataTable(HttpContext.Current, strQuery_client_trace_log))
                {
                    // Exactly one row is required; zero or several rows write a script that calls
                    // the parent frame's sale_cultivate_tab_operate('close') and leave the fields
                    // blank.
                    if (dataTable_client_trace_log.Rows.Count == 1)
                    {
                        this.cId.Value = dataTable_client_trace_log.Rows[0]["id"].ToString().Trim();
                        this.client_flow_id.Value = dataTable_client_trace_log.Rows[0]["client_flow_id"].ToString().Trim();
                        this.client_name.Value = dataTable_client_trace_log.Rows[0]["client_name"].ToString().Trim();
                        this.contact_flow_id_list.Value = dataTable_client_trace_log.Rows[0]["contact_flow_id_list"].ToString().Trim();
                        this.contact_name_list.Value = dataTable_client_trace_log.Rows[0]["contact_name_list"].ToString().Trim();
                        this.contact_count.Value = dataTable_client_trace_log.Rows[0]["contact_count"].ToString().Trim();
                        this.follow_up_time.Value = dataTable_client_trace_log.Rows[0]["follow_up_time"].ToString().Trim();
                        // Setting Value on the select chooses the option whose value equals the
                        // stored code, which code_item placed in each option's value.
                        this.rKind.Value = dataTable_client_trace_log.Rows[0]["trace_log_kind"].ToString().Trim();
                        this.rUsername.Value = dataTable_client_trace_log.Rows[0]["trace_log_user"].ToString().Trim();
                        this.rUser.Value = dataTable_client_trace_log.Rows[0]["trace_log_username"].ToString().Trim();
                        this.rType.Value = dataTable_client_trace_log.Rows[0]["trace_log_type"].ToString().Trim();
                        this.rResult.Value = dataTable_client_trace_log.Rows[0]["trace_log_result"].ToString().Trim();
                        this.rContent.Value = dataTable_client_trace_log.Rows[0]["trace_log_content"].ToString().Trim();
                    }
                    else
                    {
                        Response.Write("<script type='text/javascript'>parent.sale_cultivate_tab_operate('close');</script>");
                    }

                }
            }
            else
            {
                // New-log path: the client row is fetched by flow_id; if it is not exactly one
                // row, the client fields and contact list stay empty.
                string strQuery_client_f = String.Format("select * from [dbo].[MG_F_CLIENT] where flow_id ='{0}'", sql_text(Request.QueryString["client_flow_id"]));
                using (DataTable dataTable_client_f = DbHelperSQL.GetDataTable(HttpContext.Current, strQuery_client_f))
                {
                    if (dataTable_client_f.Rows.Count == 1)
                    {
                        this.client_flow_id.Value = dataTable_client_f.Rows[0]["flow_id"].ToString().Trim();
                        this.client_name.Value = dataTable_client_f.Rows[0]["name"].ToString().Trim();
                        // Contacts are filtered by the same query value rather than the flow_id
                        // read back from the client row.
                        string strQuery_client_leader_contact = String.Format("select * from [dbo].[MG_R_CLIENT_LEADER_CONTACT] where client_flow_id ='{0}' ", sql_text(Request.QueryString["client_flow_id"]));
                        using (DataTable dataTable_client_leader_contact = DbHelperSQL.GetDataTable(HttpContext.Current, strQuery_client_leader_contact))
                        {
                            StringBuilder sBuilder_checkbox = new StringBuilder();
                            int contact_num_i = 0;
                            foreach (DataRow contact_num_item in dataTable_client_leader_contact.Rows)
                            {
                                contact_num_i++;
                                // Every checkbox shares the name "checkbox_contact", so checked
                                // values post together; title holds the HTML-encoded name and
                                // value the flow_id. Only the first is pre-checked: with 3
                                // contacts, the first is checked.
                                sBuilder_checkbox.AppendFormat("<input type=\"checkbox\" name=\"checkbox_contact\" id=\"checkbox_contact\" class=\"checkbox\" title=\"{0}\" value=\"{1}\" {2}/>\r\n", HttpUtility.HtmlEncode(contact_num_item["contact_name"].ToString().Trim()), HttpUtility.HtmlEncode(contact_num_item["flow_id"].ToString().Trim()), (contact_num_i == 1 ? "CHECKED" : ""));
                            }
                            // Counts every contact listed, not only checked ones; with no contacts
                            // this is "0" and the list is empty.
                            this.contact_count.Value = contact_num_i.ToString();
                            this.client_contact_list.InnerHtml = sBuilder_checkbox.ToString();
                        }
                    }
                }
            }
        }
    }

    private ListItem code_item(DataRow rec_dataRowView)
    {
        // The option text is typeName and its value typeCode, so saved records hold the code, not
        // the display name.
        ListItem item = new ListItem(rec_dataRowView["typeName"].ToString(), rec_dataRowView["typeCode"].ToString());
        item.Attributes["title"] = rec_dataRowView["typeName"].ToString();
        return item;
    }

    private static string sql_text(string value)
    {
        // Null gives an empty string; each single quote is doubled, so O'Brien becomes O''Brien
        // and stays inside the quoted SQL literal.
        return value == null ? "" : value.Replace("'", "''");
    }
}
