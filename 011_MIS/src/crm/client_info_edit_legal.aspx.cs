using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

public partial class MIS_crm_client_info_edit_legal :TDO.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The list is bound only on the first request; after a delete, the del branch rebinds it
        // itself.
        if (!IsPostBack)
        {
            ShowSubInfo();
        }
    }

    #region //Repeater.

    /// <summary>
    /// "Repeater1_ItemCommand"函数 - 响应Repeater1控件中的点击按钮.
    /// </summary>
    protected void Repeater1_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        string cid = Request.QueryString["id"];
        string b_flowid = Request.QueryString["b_flowid"];
        string cflowid = Request.QueryString["fid"];
        Boolean isHave = false;
        switch (e.CommandName)
        {
            case "edit":
                string param = e.CommandArgument.ToString();
                // CommandArgument is appended as-is, so it must already be a query-string
                // fragment; id, b_flowid and fid are forwarded as c_id, flowid and cflowid.
                Response.Redirect("client_info_edit_legal_link.aspx?" + param + "&c_id=" + cid + "&flowid=" + b_flowid + "&cflowid=" + cflowid);
                break;
            case "del":
                string link_id = e.CommandArgument.ToString();
                // Only a row matching the clicked id, the b_flowid value and status '01' is
                // deleted.
                string sql = "delete from client_info_contact where id='" + EscapeSql(link_id) + "' and flow_id='" + EscapeSql(b_flowid) + "' and status = '01'";
                isHave = DBLink.ExecuteSql(sql);
                // The list is refreshed only when ExecuteSql returns true.
                if (isHave)
                {
                    ShowSubInfo();
                }
                break;

        }
    }

    #endregion

    #region //显示自然人信息
    /// <summary>
    /// 显示自然人信息 - 列表
    /// </summary>
    private void ShowSubInfo()
    {
        string contactflowid = Request.QueryString["fid"];
        //查询列表
        DataTable myData1;
        // A missing fid becomes an empty string.
        string sql2 = "SELECT *  from client_info_contact where status = '01' and belong_flow_id='" + EscapeSql(contactflowid) + "'";
        myData1 = DBLink.ExecuteQuery(sql2);
        //绑定数据
        Repeater1.DataSource = myData1;
        Repeater1.DataBind();
    }
    #endregion

    private static string EscapeSql(string value)
    {
        // Doubles each single quote so the value stays inside its quoted SQL literal, e.g. O'Neil
        // becomes O''Neil.
        return (value ?? "").Replace("'", "''");
    }
}
