/*
 * Loads one contact record and pushes its fields into the parent page that hosts this page in an
 * iframe. Page_Load reads the contact code from the query string, reports an error through HtmEnd
 * when it is missing, and then calls get_contact_inf. That method looks up the matching row in
 * cdm_client_contact_inf, keeping only rows whose contact_status is 1. If a row is found, it
 * writes a script block that sets one input value in the parent document per column.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class MIS_crm_iframe_client_info_add_contact : System.Web.UI.Page
{
    /// <summary>
    /// Runs on every request, with no postback check, so the lookup and script output happen each
    /// time the iframe loads or reloads.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        //获取联系人内部编号
        string contact_code = Request.QueryString["contact_code"];
        HtmEndNameSpace.HtmEnd htmend = new HtmEndNameSpace.HtmEnd();
        // Appending "CS" folds the null and empty cases into one test: a missing parameter gives
        // null + "CS" = "CS", and "" + "CS" = "CS". A value such as "A01" gives "A01CS" and
        // passes.
        if ((contact_code + "CS") == "CS")
        {
            // The message says the contact parameter was passed in wrongly. Whether this call ends
            // the response is decided inside HtmEnd; the code here goes on to get_contact_inf
            // either way.
            htmend.GetHtmEnd("联系人参数传入错误！");
        }
        //获取联系人信息
        get_contact_inf(contact_code);
    }
    //获取联系人信息
    private void get_contact_inf(string contact_code)
    {
        // Null becomes an empty string. Each single quote is doubled so the value stays inside the
        // quoted SQL literal, for example O'Neil becomes O''Neil.
        string safe_code = (contact_code ?? "").Replace("'", "''");
        // contact_status=1 restricts the lookup to rows with that status, so a matching code on a
        // row with any other status finds nothing.
        string sql = "select * from cdm_client_contact_inf where contact_flow_id='" + safe_code + "' and contact_status=1";
        DbConnNameSpace.DbConn conn=new DbConnNameSpace.DbConn();
        // The name "menuTable" passed here is the key used on the next line to pull the table back
        // out of the DataSet, so the two strings must match.
        DataSet ds = conn.GetDataSet(sql, "menuTable");
        DataTable table = ds.Tables["menuTable"];
        // When the table is absent or empty, nothing is written and the parent form keeps whatever
        // values it already had. When several rows match, only the first one, Rows[0], is used.
        if (table != null && table.Rows.Count > 0)
        {
            // This script runs inside the iframe and reaches the host page through parent. Every
            // id below must exist in the parent document. Otherwise getElementById returns null,
            // setting .value throws, and the remaining assignments in the block do not run.
            Response.Write("<script type=\"text/javascript\" language=\"javascript\">");
            // JavaScriptStringEncode escapes quotes, backslashes and control characters so the
            // value cannot end the single-quoted JavaScript literal early. A DBNull column turns
            // into an empty string through ToString.
            Response.Write("parent.document.getElementById('contact_name').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_name"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_nick_name').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_nick_name"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_sex').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_sex"].ToString()) + "';");
            // The value arrives as whatever text ToString produces for the column's stored type,
            // so the parent field receives that formatted text, not a raw value.
            Response.Write("parent.document.getElementById('contact_birthday').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_birthday"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_dept').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_dept"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_position').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_position"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_tel').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_tel"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_mobile').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_mobile"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_fax').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_fax"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_email').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_email"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_qq').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_qq"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_weixin').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_weixin"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_msn').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_msn"].ToString()) + "';");
            // The three city fields (city_innerid, city_all_code, city_all_name) are copied
            // independently, so the parent receives them exactly as stored, with no check that
            // they agree with each other.
            Response.Write("parent.document.getElementById('city_innerid').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["city_innerid"].ToString()) + "';");
            Response.Write("parent.document.getElementById('city_all_code').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["city_all_code"].ToString()) + "';");
            Response.Write("parent.document.getElementById('city_all_name').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["city_all_name"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_address').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_address"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_education').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_education"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_degree').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_degree"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_specialty').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_specialty"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_graduate_school').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_graduate_school"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_native_place').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_native_place"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_nation').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_nation"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_height').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_height"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_weight').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_weight"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_build').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_build"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_shoe_number').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_shoe_number"].ToString()) + "';");
            // The "like" columns are copied as their string form as well. A select element in the
            // parent only shows a value if one of its options matches that text exactly.
            Response.Write("parent.document.getElementById('contact_like_smoking').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_like_smoking"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_like_smoke_brand').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_like_smoke_brand"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_like_drinking').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_like_drinking"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_like_wine_type').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_like_wine_type"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_like_wine_brand').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_like_wine_brand"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_drinking_capacity').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_drinking_capacity"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_like_tea').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_like_tea"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_like_tea_type').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_like_tea_type"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_diet').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_diet"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_illness').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_illness"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_drive_license').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_drive_license"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_car').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_car"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_car_type').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_car_type"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_car_number').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_car_number"].ToString()) + "';");
            // These free-text columns may hold line breaks. The encoding above turns them into
            // escape sequences, so they reach the parent field as real newlines and do not break
            // the script.
            Response.Write("parent.document.getElementById('contact_feature').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_feature"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_interest_and_speciality').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_interest_and_speciality"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_note').value='" + HttpUtility.JavaScriptStringEncode(table.Rows[0]["contact_note"].ToString()) + "';");
            // Because these writes happen during Page_Load, the script block goes out ahead of the
            // page's own rendered markup in the same response.
            Response.Write("</script>");
        }
    }
}
