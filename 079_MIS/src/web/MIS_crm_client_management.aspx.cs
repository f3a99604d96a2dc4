/*
 * Shows customer names one page at a time in a repeater, with a pager, and a grid of customer
 * counts grouped by platform type and sales contact. The first load, the ddlLayer1 change, a pager
 * move and the jump button each call bind_Data and then rebind order_RP and ddlData. The hidden
 * field total carries the row count across postbacks so the pager's RecordCount can be restored
 * before each rebind.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;

using CKFinder;

public partial class MIS_crm_client_management : System.Web.UI.Page
{
    public void ddlLayer1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Goes back to page 1 before the data is rebound.
        this.customerpagerdisplay.PageIndex = 1;
        bind_Data();
        this.order_RP.DataBind();
        ddlData.DataBind();

    }




    public void customerpagerdisplay_PageChanged(object src, EventArgs E)
    {
        // Restores the row count saved by bind_Data, so the pager keeps its page total across
        // postbacks.
        customerpagerdisplay.RecordCount = int.Parse(this.total.Value);

        bind_Data();
        this.order_RP.DataBind();
        ddlData.DataBind();


    }





    private void bind_Data()
    {


        // Row bounds come from the pager. For example, PageIndex 3 and PageSize 10 give rows 21 to
        // 30. Joining t3 on 1=1 adds the full count to each row as column account.
        string

             pagination =
             "; WITH t1 as ( select sa_name  " +
            " from (SELECT DISTINCT  v_crm_customer.sa_name FROM v_crm_customer join v_code_user ON v_crm_customer.last_modified_by_user = v_code_user.user_id join v_code_responsiblePerson  ON  v_crm_customer.recordid = v_code_responsiblePerson.sa_id ) x1  ),  " +
            " t3 as (select count(*) account from t1)," +
            " t2 AS (select ROW_NUMBER() OVER(order by sa_name) rownum, t1.* FROM t1)" +
            " select * from t2 join t3 on 1=1  WHERE rownum>=" + ((this.customerpagerdisplay.PageIndex - 1) * this.customerpagerdisplay.PageSize + 1) + " AND rownum<=" +
            this.customerpagerdisplay.PageIndex * this.customerpagerdisplay.PageSize;

        DataSet ds_perform_all =DbHelperSQL.Query(pagination);
        this.order_RP.DataSource = ds_perform_all;
        this.order_RP.DataBind();

        // If the page has no rows, total and RecordCount keep their previous values.
        if (ds_perform_all != null && ds_perform_all.Tables[0].Rows.Count > 0)
        {
            this.total.Value = ds_perform_all.Tables[0].Rows[0]["account"].ToString();
            customerpagerdisplay.RecordCount = int.Parse(this.total.Value);
        }

        // Keeps only the most recently modified responsible-person row for each sa_name
        // (row_num=1). It then counts customers per platform type and sales contact, keeping only
        // groups with fewer than 3.
        string sql_charge = " SELECT platform_type_value,cm3.sales_contacer,count(*) as platformcount from v_crm_customer cm1 " +
          "  left join (select ROW_NUMBER() OVER (PARTITION BY sa_name ORDER BY v_code_responsiblePerson.modification_date DESC)  " +
          "  as row_num, * from v_code_responsiblePerson WHERE sa_name is not null and sa_name<>'' ) cm3 on cm1.recordid=cm3.sa_id" +
          "  where row_num=1  group by  platform_type_value,cm3.sales_contacer  having count(*)<3  order by   platform_type_value, count(*) desc ";

         DataSet ds_charge = DbHelperSQL.Query(sql_charge);

        DataView dview_charge = new DataView();
        dview_charge.Table = ds_charge.Tables[0];
 
        gridview_chargeMan.DataSource = dview_charge;
        gridview_chargeMan.DataBind(); 
        
    }




   
    protected void Button2_Click(object sender, EventArgs e)
    {
        int pageIndex;
        // Input that is not a number leaves the page unchanged.
        if (!int.TryParse(this.TextBox1.Text.Trim(), out pageIndex))
        {
            return;
        }
        customerpagerdisplay.PageIndex = pageIndex;

        customerpagerdisplay.RecordCount = int.Parse(this.total.Value);
        bind_Data();

        this.order_RP.DataBind();
        ddlData.DataBind();
       
    }






    protected void Page_Load(object sender, EventArgs e)
    {
        // Postbacks are rebound by the event handlers instead.
        if (!IsPostBack)
        {
            bind_Data();

            this.order_RP.DataBind();
            ddlData.DataBind();

           
        }

        
    }


}
