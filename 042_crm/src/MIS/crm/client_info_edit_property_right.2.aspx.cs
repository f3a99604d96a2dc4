/*
 * Shows, prepares and soft-deletes a client's property-right records, and returns results to the
 * browser through the hfReturn hidden field. Page_Load branches on the ac query parameter. "add"
 * copies decoded query values into hidden fields. "browser" loads visible rows and picture links
 * on a worker thread that the request waits for. Any other first load echoes the current
 * hidden-field values. Clear resets the repeater and hfReturn before either first-load path runs,
 * and results are packed as sNoInfo entries serialized with Fuction_ws.arraylist_Serialize.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Utility;

public partial class MIS_crm_client_info_edit_property_right : System.Web.UI.Page
{
    /// <summary>
    /// guid receives the cid value at the end of the browse thread; the add branch copies guid and
    /// tr into the cid and tr_num hidden fields.
    /// </summary>
    public string guid, tr;

    /// <summary>
    /// Groups a property-right code, type and remark with an info_flow_id, all held as strings.
    /// </summary>
    public class clsiep
    {
        public string info_flow_id;
        public string property_right_code;
        public string property_right_type;
        public string property_right_remark;
    }
    public class FormClass
    {
        public DataTable data { get; set; }
        public ArrayList arrayList { get; set; }
    }

    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
    /// becomes O''Neil; null yields an empty string.
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // The add branch runs on every request with ac=add, postback or not, and never calls
            // Clear.
            if (Request.QueryString["ac"] == "add")//add
            {
                this.cid.Value = guid;
                this.tr_num.Value = tr;
                // Each value is URL-decoded as UTF-8 and its commas become <br/>, so "a,b" becomes
                // "a<br/>b". UrlDecode returns null for an absent parameter, so Replace then
                // throws and the outer catch shows the error as an alert.
                this.property_right_type.Value = HttpUtility.UrlDecode(Request.QueryString["property_right_type"], System.Text.Encoding.UTF8).Replace(",", "<br/>");
                this.property_right_remark.Value = HttpUtility.UrlDecode(Request.QueryString["property_right_remark"], System.Text.Encoding.UTF8).Replace(",", "<br/>");
                this.belong_client_flow_id.Value = HttpUtility.UrlDecode(Request.QueryString["belong_client_flow_id"], System.Text.Encoding.UTF8).Replace(",", "<br/>");
            }
            else
            {
                // Postbacks outside the add branch do nothing in Page_Load.
                if (!IsPostBack)
                {
                    Clear();
                    if (Request.QueryString["ac"] == "browser")//查看
                    {
                        #region 查看
                        // Start and Join below make the request wait for this thread, so hfReturn
                        // is set before the page renders.
                        Thread t = new Thread(() =>
                        {
                            try
                            {
                                sNoInfo si_lay = new sNoInfo();
                                si_lay.sName = this.cid.Value;
                                si_lay.arrayListName = new ArrayList();
                                si_lay.arrayListName.Add(this.property_right_pic_1);

                                string[] info = new string[4];
                                info[0] = HttpUtility.UrlDecode(Request.QueryString["cname"], System.Text.Encoding.UTF8);
                                info[1] = HttpUtility.UrlDecode(Request.QueryString["flow_id"], System.Text.Encoding.UTF8);
                                info[2] = HttpUtility.UrlDecode(Request.QueryString["node_display_name"], System.Text.Encoding.UTF8);
                                info[3] = HttpUtility.UrlDecode(Request.QueryString["part_name"], System.Text.Encoding.UTF8);

                                // The permission key is built from the raw query values, while
                                // info holds decoded ones.
                                string url = "client_info_edit.aspx?ac=browser&cname=" + Request.QueryString["cname"] + "&flow_id=" + Request.QueryString["flow_id"] + "&node_display_name=" + Request.QueryString["node_display_name"] + "&part_name=" + Request.QueryString["part_name"];
                                string error = "";

                                string sql = "";
                                // company_id is matched against the decoded cname and
                                // belong_client_flow_id against flow_id; the newest ids come
                                // first.
                                sql = "select * from p_property_right where company_id='" + SqlText(Convert.ToString(info[0])) + "'  and belong_client_flow_id='" + SqlText(Convert.ToString(info[1])) + "'  and visble='Y'  order by id DESC";
                                SqlDataReader sqlDataReader = null;
                                if (Fuction_ws.SQlCmd(sql, out sqlDataReader, out error))
                                {
                                    DataTable dtRows = new DataTable();
                                    dtRows.Load(sqlDataReader);
                                    this.Repeater1.DataSource = dtRows;
                                    // Page-level DataBind binds Repeater1 together with every
                                    // other bound control on the page.
                                    this.DataBind();
                                    // Each row overwrites belong_client_flow_id, so the last row,
                                    // the lowest id under the DESC order, wins; with no rows the
                                    // field keeps its earlier value.
                                    foreach (DataRow row in dtRows.Rows)
                                    {
                                        this.belong_client_flow_id.Value = Convert.ToString(row["belong_client_flow_id"]);
                                    }
                                    sqlDataReader.Close();
                                    sqlDataReader.Dispose();
                                }

                                // Pictures match by key_id prefix taken from the cid query
                                // parameter: a cid of 42 matches keys such as 42-1 or 42-abc.
                                string sql1 = "SELECT * FROM s_picture WHERE key_id like'" + SqlText(HttpUtility.UrlDecode(Request.QueryString["cid"], System.Text.Encoding.UTF8)) + "-%' and activated='Y' and visble='Y'";
                                SqlDataReader dnrpic;
                                if (Fuction_ws.SQlCmd(sql1, out dnrpic, out error))
                                {
                                    // The first entry of arrayListName is cast to ArrayList; when
                                    // it has items, each picture also gets a delete link guarded
                                    // by a confirm dialog.
                                    ArrayList dbpicmphtoname = (ArrayList)si_lay.arrayListName[0];
                                    string pic_sql = "";
                                    while (dnrpic.Read())
                                    {
                                        pic_sql += "<a href='/Images_5/" + dnrpic["jpg_url"] + "' target='_blank'><font color='blue'>" + dnrpic["jpg_name"] + "</font></a>";

                                        if (dbpicmphtoname.Count > 0)
                                        {
                                            pic_sql += "<font color='#006600' size='1'>";
                                            // delete_pic receives jpg_url, file_id and jpg_name
                                            // joined by hyphens, e.g. a.jpg-7-photo.
                                            pic_sql += "<a href=\"javascript:if(confirm('" + "确实要删除吗?" + "')){delete_pic('" + dnrpic["jpg_url"] + "-" + dnrpic["file_id"] + "-" + dnrpic["jpg_name"] + "'); return true;};\"><br><font color='#006600' size='1'>删除</font></a>;</font>";
                                        }
                                    }
                                    // The HTML for all pictures is gathered into one sNoInfo named
                                    // after the cid value and appended to si_lay.arrayListValue.
                                    sNoInfo si_pic = new sNoInfo();
                                    si_pic.sName = this.cid.Value;
                                    si_pic.sValue = pic_sql;
                                    si_lay.arrayListValue.Add(si_pic);
                                    dnrpic.Close();
                                    dnrpic.Dispose();
                                }

                                #region 查询页面权限
                                // Only the first entry returned by getpageedit_type is checked.
                                sNoInfo[] sNoInfoGroup = Fuction_ws.getpageedit_type(url);

                                if (sNoInfoGroup[0].sTop && sNoInfoGroup[0].sEvery)
                                {
                                    // Editing is refused when node_display_name is one of the
                                    // listed stages, or when part_name is none of the three listed
                                    // roles; either test applies only while sTop and sEvery are
                                    // both set.
                                    if ((info[2] == "提案" || info[2] == "协议初稿" || info[2] == "转联系人" || info[2] == "已转联系人" || info[2] == "调查报告" || info[2] == "方案设计" || info[2] == "已签订合同" || info[2] == "签订合同失败" || info[2] == "商机终结" || info[2] == "终结活动") || (info[3] != "销售人员" && info[3] != "老板" && info[3] != "管理员"))
                                    {
                                        si_lay.sFun = "<div style='width: 800;text-align: center'><font color='#FF0000'>您没有修改权限！</font></div>";
                                        // hfReturn is written again below from the same si_lay, so
                                        // the sFun message is carried into the final value.
                                        this.hfReturn.Value = Fuction_ws.arraylist_Serialize(arrayListDelete(si_lay));
                                    }
                                }
                                #endregion

                                this.guid = si_lay.sName;
                                this.hfReturn.Value = Fuction_ws.arraylist_Serialize(arrayListDelete(si_lay));
                            }
                            catch (Exception exp)
                            {
                                // An exception escaping a worker thread would end the process
                                // rather than reach the outer catch, so its text is returned
                                // through hfReturn instead.
                                sNoInfo[] sNoInfoGroup = new sNoInfo[1];
                                sNoInfoGroup[0] = new sNoInfo();
                                sNoInfoGroup[0].sName = exp.ToString();
                                this.hfReturn.Value = Fuction_ws.arraylist_Serialize(arrayListDelete(sNoInfoGroup));
                            }
                        });
                        // The thread is registered with Fuction_ws before it starts.
                        Fuction_ws.TimetworkID_Set(t);
                        t.Start();
                        t.Join();
                        #endregion
                    }
                    else
                    {
                        #region null
                        // Four entries go back: a loadDataComplete marker and the current cid,
                        // tr_num and belong_client_flow_id values; unlike the browse path they are
                        // serialized without arrayListDelete.
                        sNoInfo[] sNoInfoGroup = new sNoInfo[4];
                        sNoInfoGroup[0] = new sNoInfo();
                        sNoInfoGroup[0].sName = "loadDataComplete";
                        sNoInfoGroup[1] = new sNoInfo();
                        sNoInfoGroup[1].sName = "cid";
                        sNoInfoGroup[1].sValue = this.cid.Value;
                        sNoInfoGroup[2] = new sNoInfo();
                        sNoInfoGroup[2].sName = "tr_num";
                        sNoInfoGroup[2].sValue = this.tr_num.Value;
                        sNoInfoGroup[3] = new sNoInfo();
                        sNoInfoGroup[3].sName = "belong_client_flow_id";
                        sNoInfoGroup[3].sValue = this.belong_client_flow_id.Value;
                        this.hfReturn.Value = Fuction_ws.arraylist_Serialize(sNoInfoGroup);
                        #endregion
                    }
                }
            }
        }
        catch (Exception exp)
        {
            // JavaScriptStringEncode keeps quotes and line breaks in the exception text from
            // breaking the script literal.
            Response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(exp.ToString()) + "');</script>");
        }
    }

    /// <summary>
    /// Binds an empty table with property_right_code, property_right_type and property_right_remark
    /// string columns so the repeater renders no rows, then empties hfReturn.
    /// </summary>
    public void Clear()
    {
        try
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("property_right_code", Type.GetType("System.String"));
            dt.Columns.Add("property_right_type", Type.GetType("System.String"));
            dt.Columns.Add("property_right_remark", Type.GetType("System.String"));
            this.Repeater1.DataSource = dt;
            this.Repeater1.DataBind();

            this.hfReturn.Value = "";
        }
        catch (Exception exp)
        {
            Response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(exp.ToString()) + "');</script>");
        }
    }

    /// <summary>
    /// Soft-deletes rows of p_property_right by setting visble to 'N', which removes them from the
    /// browse query's visble='Y' results.
    /// </summary>
    public void DeleteInfo(string info)
    {
        try
        {
            List<string> ids = new List<string>();
            // A null info counts as empty. Only tokens that parse as long are kept, each rewritten
            // by ToString, so the IN list holds plain numbers: " 12,x, 7" yields "12,7". With no
            // valid token the list is empty and the statement reads "in ()".
            foreach (string id in (info ?? "").Split(','))
            {
                long n;
                if (long.TryParse(id.Trim(), out n))
                {
                    ids.Add(n.ToString());
                }
            }
            string tables_sql = "update p_property_right set visble='N' where id in (" + string.Join(",", ids) + ")";
            // Only a return value of 1 fills hfReturn with the success entries; any other value
            // leaves hfReturn unchanged.
            if (Fuction_ws.SQlReaders(tables_sql) == 1)
            {
                sNoInfo[] sNoInfoGroup = new sNoInfo[3];
                sNoInfoGroup[0] = new sNoInfo();
                sNoInfoGroup[0].sName = "loadDataComplete";
                sNoInfoGroup[1] = new sNoInfo();
                sNoInfoGroup[1].sName = "sfDelete";
                sNoInfoGroup[1].sValue = "删除" + "成功";
                sNoInfoGroup[2] = new sNoInfo();
                sNoInfoGroup[2].sName = "info";
                // The info message is URL-encoded, unlike the sfDelete value.
                sNoInfoGroup[2].sValue = HttpUtility.UrlEncode("执行成功!");
                this.hfReturn.Value = Fuction_ws.arraylist_Serialize(sNoInfoGroup);
 
            }
        }
        catch (Exception exp)
        {
            Response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(exp.ToString()) + "');</script>");
        }
    }
}
