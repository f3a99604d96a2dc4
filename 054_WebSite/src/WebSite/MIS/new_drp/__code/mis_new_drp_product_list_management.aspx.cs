/*
 * Serves a paged product list page whose query and controls depend on the operator level returned
 * by product_list.get_check_level(). Page_Load checks the query string first: "browse" streams the
 * Repeater's rendered rows as an Excel attachment, while "info" and "config" run price-update
 * routines and end the request. Otherwise it locks some dropdowns by level and, on first load,
 * fills the category and view pickers and stores the view name and column list in ViewState. On
 * later requests, bind_repeater rebuilds a WHERE clause from the filter controls and passes it
 * with those ViewState values to new_pager.Layout_Store. get_pic and get_price format single
 * values into display HTML.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public partial class MIS_new_drp_product_list_management : System.Web.UI.Page
{
    /// <summary>
    /// Holds the operator level for the current request only; Page_Load sets it before any postback
    /// event handler runs, so bind_repeater relies on Page_Load having already filled it.
    /// </summary>
    string oper_level = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["browse"] != null)
        {
            // Export branch: the workbook is plain HTML sent with an Excel content type and GB2312
            // encoding, so the meta charset written below must match Response.Charset.
            oper_level = product_list.get_check_level();
            Response.Clear();
            Response.ContentType = "Application/Excel";
            Response.Charset = "GB2312";
            Response.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");
            // The file name is URL-encoded so its non-ASCII characters survive inside the
            // Content-Disposition header.
            Response.AddHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode("货品信息管理") + ".xls");
            // Turning view state off keeps page state data out of the markup captured for the
            // export.
            this.EnableViewState = false;
            System.IO.StringWriter oStringWriter = new System.IO.StringWriter();
            HtmlTextWriter oHtmlTextWriter = new HtmlTextWriter(oStringWriter);

            oHtmlTextWriter.WriteLine("<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=gb2312\">\r\n");

            oHtmlTextWriter.WriteLine("<font size='3'><B><DIV ALIGN=\"center\"><p>货品信息管理</p></DIV></B></font><br>");

            // A non-empty level gets a bare opening table tag with no header row; only an empty
            // level gets the explicit header cells below. Either way the table is closed by the
            // literal end tag written after the rows.
            if (!oper_level.Equals("")) oHtmlTextWriter.RenderBeginTag(HtmlTextWriterTag.Table);
            else
            {
                oHtmlTextWriter.WriteLine("<table cellpadding=\"0\" cellspacing=\"0\" align=\"center\" style=\"width: 100%\" class=\"border\">");
                oHtmlTextWriter.WriteLine("<thead>");
                oHtmlTextWriter.WriteLine("<tr>");
                oHtmlTextWriter.WriteLine("<td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;" + table_show_no_style("序号", "''", "40px", "center") + "\">序号</td>");
                oHtmlTextWriter.WriteLine("<td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;" + table_show_no_style("排序码", "''", "60px", "center") + "\">排序码</td>");
                oHtmlTextWriter.WriteLine("<td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;" + table_show_no_style("物料编码", "''", "100px", "center") + "\">物料编码</td>");
                oHtmlTextWriter.WriteLine("<td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;" + table_show_no_style("客户名称", "''", "200px", "center") + "\">客户名称</td>");

                oHtmlTextWriter.WriteLine("<td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;" + table_show_no_style("客户处编码", "none", "100px", "center") + "\">客户处编码</td>");
                oHtmlTextWriter.WriteLine("<td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;" + table_show_no_style("客户处名称", "none", "200px", "center") + "\">客户处名称</td>");

                oHtmlTextWriter.WriteLine("<td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;" + table_show_no_style("规格", "''", "120px", "center") + "\">规格</td>");
                oHtmlTextWriter.WriteLine("<td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;" + table_show_no_style("单位", "''", "50px", "center") + "\">单位</td>");
                oHtmlTextWriter.WriteLine("<td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;" + table_show_no_style("参考售价", "''", "80px", "center") + "\">参考售价</td>");
                oHtmlTextWriter.WriteLine("<td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;" + table_show_no_style("辅助信息", "none", "150px", "center") + "\">辅助信息</td>");

                oHtmlTextWriter.WriteLine("<td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;" + table_show_no_style("组成材料", "none", "200px", "center") + "\">组成材料</td>");
                oHtmlTextWriter.WriteLine("<td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;" + table_show_no_style("型号", "none", "120px", "center") + "\">型号</td>");

                oHtmlTextWriter.WriteLine("<td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;" + table_show_no_style("优惠说明", "''", "150px", "center") + "\">优惠说明</td>");
                oHtmlTextWriter.WriteLine("<td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;" + table_show_no_style("缩略图", "''", "150px", "center") + "\">缩略图</td>");
                oHtmlTextWriter.WriteLine("<td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;" + table_show_no_style("图片1", "''", "150px", "center") + "\">图片1</td>");
                oHtmlTextWriter.WriteLine("<td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;" + table_show_no_style("图片2", "''", "150px", "center") + "\">图片2</td>");
                oHtmlTextWriter.WriteLine("<td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;" + table_show_no_style("图片3", "''", "150px", "center") + "\">图片3</td>");

                oHtmlTextWriter.WriteLine("</tr>");
                oHtmlTextWriter.WriteLine("</thead>");
            }

            // Renders whatever items Repeater1 holds at this point into the same writer, so its
            // rows land inside the table opened above.
            Repeater1.RenderControl(oHtmlTextWriter);

            // With no items, a single placeholder row spanning twenty columns is written so the
            // exported sheet is not blank.
            if (Repeater1.Items.Count == 0)
            {
                oHtmlTextWriter.WriteLine("<tr bgcolor=\"#ffffff\">");
                oHtmlTextWriter.WriteLine("<td style=\"height:24px;color:red\" align=\"center\" colspan=\"20\"><B>未查到相关的数据！</B></td>");
                oHtmlTextWriter.WriteLine("</tr>");
            }
            oHtmlTextWriter.WriteLine("</TABLE>");
            Response.Write(oStringWriter.ToString());
            Response.StatusCode = 200;
            Response.StatusDescription = "OK";
            // Response.End stops the request here, so the info and config branches and the normal
            // page setup never run during an export.
            Response.End();
        }
        if (Request.QueryString["info"] != null)
        {
            // Runs is_update_price(0), then writes a fixed success text that does not depend on
            // the call's outcome.
            product_list.is_update_price(0);
            Response.Write("标准化处理成功");
            Response.End();
            return;
        }
        if (Request.QueryString["config"] != null)
        {
            // The fixed message is written before the two update calls run; the price update runs
            // first and the cost-price sync second.
            Response.Write("标准配件导入成功");
            product_list.is_update_price(0);
            product_list.is_synchro_oper_config_bill_reference_cost_price();
            Response.End();
            return;
        }
        // The key column name matches the "id" key that is passed to every Layout_Store call.
        this.KeyField = "id";

        oper_level = product_list.get_check_level();

        // ZHGLY cannot change the category picker, and ZH cannot change the view picker; each
        // locked control also gets a grey background appended to its inline style.
        if (oper_level.Equals("ZHGLY"))
        {

            product_sort.Attributes.Add("disabled", "disabled");
            product_sort.Attributes.Add("style", product_sort.Attributes["style"] + "background:#EEE;");
        }

        if (oper_level.Equals("ZH"))
        {

            Y_FullNumber.Attributes.Add("disabled", "disabled");
            Y_FullNumber.Attributes.Add("style", product_sort.Attributes["style"] + "background:#EEE;");
        }


        // Dropdown items and the first data page are built only on the first GET; postbacks
        // rebuild the list through bind_repeater from the pager event.
        if (!IsPostBack)
        {
            
            // The first option has an empty value, and bind_repeater treats an empty product_sort
            // as "no category chosen", which selects the level's default category rules.
            product_sort.Items.Add(new ListItem("客户产品子类", ""));

            // Custom categories are loaded only for levels other than ZH and the empty level;
            // those two levels see only the empty option.
            if (!oper_level.Equals("ZH") && !oper_level.Equals(""))
            {
                string sql = "select * from product_category where company_id not in (1,49) and is_customize ='1' order by company_id ;";
                 
                DataSet ds = (new Purchase_mainDB()).GetDataSet(sql);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // Rows whose company_id is 36 or 40 get a prefix on their label. Every
                        // option's value is the category row id, which bind_repeater later
                        // compares with product_category.
                        if (ds.Tables[0].Rows[i]["company_id"].ToString().Equals("36"))
                        {

                            product_sort.Items.Add(new ListItem("OEM  -" + ds.Tables[0].Rows[i]["category_name"], ds.Tables[0].Rows[i]["id"].ToString()));

                        }
                        else if (ds.Tables[0].Rows[i]["company_id"].ToString().Equals("40"))
                        {

                            product_sort.Items.Add(new ListItem("阿里  -" + ds.Tables[0].Rows[i]["category_name"], ds.Tables[0].Rows[i]["id"].ToString()));

                        }

                        else product_sort.Items.Add(new ListItem(ds.Tables[0].Rows[i]["category_name"].ToString(), ds.Tables[0].Rows[i]["id"].ToString()));
                    }
                }
                ds.Dispose();
            }

            product_sort.Value = "";

            // The view picker's option values are the strings "false" and "true". Index 1 is the
            // "true" option that later code reads and writes through Items[1].Selected.
            Y_FullNumber.Items.Add(new ListItem("下级", "false"));
            Y_FullNumber.Items.Add(new ListItem("综合", "true"));

            Y_FullNumber.Value = "true";

            string condition = " order by sort_num,product_code ";

            // The view name and column list live in ViewState so postbacks query the same view
            // without repeating this setup.
            ViewState["table_name"] = "v_product_list_manage";
            if (Y_FullNumber.Value.ToString().Equals("false")) ViewState["table_name"] = "v_product_list_child_manage";
            ViewState["FieldList"] = "agent_company_id,agent_company_name,client_sort,is_standard,company_sort,company_color,product_name,product_sort,last_modify_date,key_field,last_modify_staff,remark,oper_count,companyCode,companyName,product_number,customer_ssd,unit_name,id,product_code,inquiry_price,document_3,product_all_name,product_parent_code,product_spec,product_meas_unit,reference_cost_price,only_cost_price,example_cost_price,buildup_materiel,product_model,promotion_remark,sort_num,company_id,content_0,content_1,content_2,content_3,assist_info,product_category,client_product_code,charge_person,link_company_id,parentid,out_product_code,out_product_name,factory_product_code,product_using,supplier_company_name,barcode,price_region";

            // On first load ViewState["Y_FullNumber_num"] is still null, so the "true" option is
            // selected; bind_repeater stores the value on later requests.
            Y_FullNumber.Items[1].Selected = ViewState["Y_FullNumber_num"] == null ? true : bool.Parse(ViewState["Y_FullNumber_num"].ToString()); ;
            // The first page is ordered by sort_num and then product_code. The literal 30 sits in
            // the argument position that bind_repeater fills from show_row.
            new_pager.Layout_Store(ref AspNetPager1, ref Repeater1, true, true, 30, "*", ViewState["table_name"].ToString(), ViewState["FieldList"].ToString(), condition, "id");

        }
    }

    #region web 窗体设计器生成的代码

    /// <summary>
    /// InitializeComponent attaches Page_Load to the Load event before base.OnInit runs.
    /// </summary>
    override protected void OnInit(EventArgs e)
    {
        //
        // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
        //
        InitializeComponent();
        base.OnInit(e);

    }

    /// <summary>
    ///    设计器支持所需的方法 - 不要使用代码编辑器修改
    ///    此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
        this.Load += new EventHandler(Page_Load);
    }

    #endregion

    /// <summary>
    /// A page change rebuilds the whole filter from the current control values, so the new page
    /// uses the same conditions as the page on screen.
    /// </summary>
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        bind_repeater();
    }

    /// <summary>
    /// Doubles single quotes so a value can sit inside a quoted SQL literal; for example, O'Neil
    /// becomes O''Neil. A null value becomes the empty string.
    /// </summary>
    private static string sql_text(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    protected void bind_repeater()
    {
        // Starting with "1=1" lets every later filter be appended as " and ..." without tracking
        // whether it is the first one.
        string condition = " where 1=1 ";

        if (!link_company_id.Value.ToString().Equals(""))
        {
            // Accepts a caret-separated list. Escaping runs before the carets become
            // quote-comma-quote, so the inserted quotes are not doubled. For example, a^b becomes
            // in ('a','b').
            condition = condition + " and link_company_id in ('" + sql_text(this.link_company_id.Value.ToString()).Replace("^", "','") + "') ";
        }

        if (!product_spec.Value.ToString().Equals(""))
        {
            // The spec, model and code filters are substring matches, with the escaped input
            // wrapped in % on both sides.
            condition = condition + " and product_spec like '%" + sql_text(product_spec.Value.ToString()) + "%' ";
        }
        if (!product_model.Value.ToString().Equals(""))
        {
            condition = condition + " and product_model like '%" + sql_text(product_model.Value.ToString()) + "%' ";
        }
        if (!product_code.Value.ToString().Equals(""))
        {
            condition = condition + " and product_code like '%" + sql_text(product_code.Value.ToString()) + "%' ";
        }
        // For ZHGLY and GYS, the name box matches product_name or an exact sort_num. Every other
        // level can also match an exact id.
        if (oper_level.Equals("ZHGLY") || oper_level.Equals("GYS"))
        {
            if (!product_name.Value.ToString().Equals(""))
            {
                condition = condition + " and (product_name like '%" + sql_text(product_name.Value.ToString()) + "%' or sort_num='" + sql_text(product_name.Value) + "')";
            }
        }
        else
        {
            if (!product_name.Value.ToString().Equals(""))
            {
                condition = condition + " and (product_name like '%" + sql_text(product_name.Value.ToString()) + "%' or sort_num='" + sql_text(product_name.Value) + "' or id='" + sql_text(product_name.Value) + "')";
            }
        }
        if (!assist_info.Value.ToString().Equals(""))
        {
            // Each caret-separated term may appear in either promotion_remark or assist_info, and
            // the terms are OR-ed together. An empty term, as in "a^", produces like '%%', which
            // matches any non-null value.
            string[] arr = assist_info.Value.ToString().Split('^');

            condition = condition + " and ( ";
            for (int i = 0; i < arr.Length; i++)
            {
                condition = condition + " promotion_remark like '%" + sql_text(arr[i]) + "%' or assist_info like '%" + sql_text(arr[i]) + "%' or";
            }

            // Removes the final two-character "or" left by the loop. For example, the single term
            // x yields " and (  promotion_remark like '%x%' or assist_info like '%x%'  ) ".
            condition = condition.Substring(0, condition.Length - 2) + " ) ";

        }

        // product_using "0" keeps only rows where was_user_default is '0', and "1" keeps the rest.
        // Any other value adds nothing here, though the default level branch below still checks
        // for the empty string.
        if (product_using.Value.ToString().Equals("0"))
        {
            condition = condition + " and was_user_default ='0'";
        }
        if (product_using.Value.ToString().Equals("1"))
        {
            condition = condition + " and was_user_default <> '0'";
        }

        // Records the view picker's "true" option as the string True or False; the next line reads
        // the same value back with bool.Parse.
        ViewState["Y_FullNumber_num"] = Y_FullNumber.Items[1].Selected.ToString();
        Y_FullNumber.Items[1].Selected = ViewState["Y_FullNumber_num"] == null ? true : bool.Parse(ViewState["Y_FullNumber_num"].ToString()); ;

        // In the child view, a parent code narrows the rows to that exact product_code. Without a
        // parent code but with a model filter, levels other than MISSTAFF, ZHGLY and ZH are
        // limited to the company the current user belongs to, taken from department_staff.
        if (ViewState["table_name"].ToString().Equals("v_product_list_child_manage") && !product_parent_code.Value.ToString().Equals(""))
        {
            condition = condition + " and product_code ='" + sql_text(product_parent_code.Value.ToString()) + "' ";

        }
        else if (ViewState["table_name"].ToString().Equals("v_product_list_child_manage") && product_parent_code.Value.ToString().Equals("") && !product_model.Value.Equals(""))
        {

            switch (oper_level)
            {
                case "MISSTAFF":
                case "ZHGLY":
                case "ZH":
                    condition = condition + "";
                    break;
                default: condition = condition + " and company_id = (select belong_company_id from department_staff where staff_id ='" + users.Identity.User_id + "') ";
                    break;
            }

        }

        // Only the main view applies the material filter and the level-based category rules.
        if (ViewState["table_name"].ToString().Equals("v_product_list_manage"))
        {
            if (!buildup_materiel.Value.ToString().Equals(""))
            {
                condition = condition + " and buildup_materiel like '%" + sql_text(buildup_materiel.Value.ToString()) + "%' ";
            }

            // When a category is chosen, every level gets the same rule: charge_person must
            // contain the user id and product_category must equal the chosen id. With no category,
            // JS and GYS exclude categories 1 and 5, and ZH keeps categories starting with 3.
            switch (oper_level)
            {
                case "JS":
                case "GYS":
                    if (product_sort.Value.ToString().Equals(""))
                    {
                        condition = condition + " and product_category  not in (1,5) ";
                    }
                    else
                    {
                        condition = condition + " and charge_person like '%" + users.Identity.User_id + "%' ";
                        condition = condition + " and product_category ='" + sql_text(product_sort.Value.ToString()) + "' ";
                    }

                    break;
                case "ZHGLY":
                    if (product_sort.Value.ToString().Equals(""))
                    {
                        // With no category, ZHGLY also excludes categories 1 and 5, and
                        // customer_ssd must be a carrier_type '2' logo record tied to the user's
                        // Corp_id, or a record referenced by one.
                        condition = condition + " and product_category  not in (1,5)  and customer_ssd in ( select id from customer_sign_company_logo where carrier_type = '2' and carrier_related_id ='" + users.Identity.Corp_id + "' or id in ( select carrier_type_id from customer_sign_company_logo where  carrier_type = '2' and carrier_related_id ='" + users.Identity.Corp_id + "' ))";
                    }
                    else
                    {


                        condition = condition + " and charge_person like '%" + users.Identity.User_id + "%' ";
                        condition = condition + " and product_category ='" + sql_text(product_sort.Value.ToString()) + "' ";
                    }
                    break;
                case "ZH":
                    if (product_sort.Value.ToString().Equals(""))
                    {

                        condition = condition + " and product_category like '3%' ";
                    }
                    else
                    {
                        condition = condition + " and charge_person like '%" + users.Identity.User_id + "%' ";
                        condition = condition + " and product_category ='" + sql_text(product_sort.Value.ToString()) + "' ";
                    }

                    break;
                // With no category, other levels see categories starting with 2 or 4, or rows
                // where productjz is '1'. If product_using is empty, only rows where
                // was_user_default is '0' are kept; a non-empty value was already handled above.
                default:
                        if (product_sort.Value.ToString().Equals(""))
                        {

                            if (product_using.Value.ToString().Equals(""))
                            {
                                condition = condition + " and (product_category like '2%' or product_category like '4%' or productjz = '1') and was_user_default = '0' ";

                            }
                            else
                            {
                                condition = condition + " and (product_category like '2%' or product_category like '4%' or productjz = '1') ";

                            }
                        }
                        else
                        {
                            condition = condition + " and charge_person like '%" + users.Identity.User_id + "%' ";
                            condition = condition + " and product_category ='" + sql_text(product_sort.Value.ToString()) + "' ";
                        }
                        break;
            }
        }
        else
        {
            // The child view replaces the stored column list with four columns, and the new list
            // persists in ViewState for later requests.
            ViewState["FieldList"] = "parentid,product_code,product_name,product_model";
        }
        // Binding is skipped when the posted form field "word" equals "no". Otherwise the Repeater
        // is rebound with the row count from show_row and the condition built above.
        if (!Convert.ToString(Request.Form["word"]).Equals("no"))
        {
            new_pager.Layout_Store(ref AspNetPager1, ref Repeater1, true, true, show_row.Value, "*", ViewState["table_name"].ToString(), ViewState["FieldList"].ToString(), condition, "id");
        }
    }

    /// <summary>
    /// Returns an empty string for null or blank input. Otherwise it returns a 100px by 50px
    /// thumbnail whose source is a fixed prefix plus the given path, and clicking it opens the same
    /// path in a modal dialog.
    /// </summary>
    public string get_pic(object msg)
    {
        if (msg == null || msg.ToString().Trim().Equals(string.Empty))
        {
            return "";
        }
        else
        {
            return "<a href=\"#\" title=\"查看详细信息\"><img src=\"http://files.example" + msg.ToString() + "\" height=\"100px\" width=\"50px\" onclick=\"window.showModalDialog('http://files.example" + msg.ToString() + "','','dialogHeight:650px;dialogWidth:1000px;status:no')\"  border=\"0\"/></a>";
        }
    }

    /// <summary>
    /// Null, blank or the exact text "0.00" returns "0.00" with no unit; any other value gets the
    /// unit suffix. For example, "12.50" becomes "12.50 元", and "0" also gets the suffix because
    /// only "0.00" is matched.
    /// </summary>
    public string get_price(object msg)
    {
        if (msg == null || msg.ToString().Trim().Equals("0.00") || msg.ToString().Trim().Equals(string.Empty))
        {
            return "0.00";
        }
        else
        {
            return msg.ToString() + " 元";
        }
    }

}
