/*
 * On first load for a logged-in session, lists a client's investment records in a repeater, newest
 * first, limited to the admin's own rows when an Action parameter is present.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class MIS_crm_client_info_edit_investment : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Both init methods call Session["admin"].ToString(), so returning here avoids a null
        // dereference and leaves the page unbound.
        if (Session["admin"] == null)
        {
            return;
        }
        // Binding only on first load lets postbacks keep the repeater's existing rows.
        if (!IsPostBack)
        {
            init();
            init_investment();
        }
        Session.LCID = 2052;

    }
    #region [公用方法]

    /// <summary>
    /// 初始化信息
    /// </summary>
    private void init()
    {
        string admin_id = Session["admin"].ToString();
        string cid = Request["cid"].ToString();
     
    }

    /// <summary>
    /// 初始化项目信息
    /// </summary>
    private void init_investment()
    {
        string client_code = Request["cid"].ToString();
        // 判断权限
        string sqlWhere = "";
        if (Request["Action"] != null)
        {
            // Any Action value, even an empty one, triggers this filter; single quotes are doubled
            // before being placed in the SQL.
            sqlWhere = " and fzr='" + Session["admin"].ToString().Replace("'", "''") + "' ";
        }
        // The subquery maps the cid client_id to its client_flow_id; if no client matches, no rows
        // return and the repeater binds an empty table.
        string sql = " select investment_flow_id,investment_organization,	investment_type,	investment_price,investment_remark from crm_investment_list where client_flow_id=(select client_flow_id from crm_client_info where client_id = '" + client_code.Replace("'", "''") + "')" + sqlWhere + " order by add_date desc";
        DataSet ds = Common.Function.connectDatabase.GetDataSet(sql);
        this.Repeater1.DataSource = ds.Tables[0];
        this.Repeater1.DataBind();
    }
    #endregion
}
