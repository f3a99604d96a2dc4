/*
 * Serves a pop-up form that either finishes or deletes one pending client trace plan, and
 * otherwise fills that form for display. On a GET it loads status, stage and type options from
 * client_prop and fills the fields from the plan row named by the "id" query value. On a form post
 * it updates the plan row only while it is still pending. It then copies the row into
 * client_trace_plan_out, writes a log entry and tells the opener to resubmit before closing the
 * window.
 */
using System;
using System.Data;
using System.Text;
using System.Web.UI.WebControls;

public partial class MIS_crm_client_trace_plan_finish : ATC.MISPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Any posted field marks the request as a submission, so the Finish/Delete branches run
        // instead of the display code.
        if (Request.Form.Count > 0)
        {
            // Log text is collected here but only sent to WW_Log after both statements of an
            // action have changed rows.
            StringBuilder sbContent = new StringBuilder();
            sbContent.Append("交往计划： \n");

            if (Submit_Action("Finish"))
            {
                try
                {
                    // Only a row still marked '待处理' matches. A repeated submit of the same plan
                    // updates nothing and returns 0, which skips the copy and the log. The stored
                    // type list gets a leading comma, so "3,7," from the form is saved as ",3,7,".
                    int iResult = MY_DB.ExecuteNonQuery("UPDATE client_trace_plan SET [handle_status]='" + MY_Comm.ComText(rStatus.Value, "B") +
                    "',[work_stage]='" + MY_Comm.ComText(rStage.Value, "B") +
                    "',[details_flow_id]='," + checked_rtype_list.Value.Replace("'", "''") +
                    "',[modify_man]='" + MY_DB.DBText(System.Web.HttpContext.Current.Session["username"].ToString(), "B") +
                    "',[modify_time]='" + DateTime.Now.ToString() +
                    "' WHERE [handle_status]='待处理' AND flow_id='" + MY_Comm.ComText(flow_id.Value, "N") + "';");
                    // The copy runs only after the update changed a row, so each finished plan is
                    // archived once. Status and stage come from the form, while details_flow_id is
                    // read back from the row just updated.
                    if (iResult > 0) iResult += MY_DB.ExecuteNonQuery("INSERT INTO client_trace_plan_out([flow_id],[client_flow_id],[contact_flow_id],[contact_name],[handle_status],[work_stage],[details_flow_id],[user_code],[username],[content],[create_man],[create_time],[modify_man],[modify_time]) "
                        + "SELECT [flow_id],[client_flow_id],[contact_flow_id],[contact_name],'" + MY_Comm.ComText(rStatus.Value, "B") + "','" + MY_Comm.ComText(rStage.Value, "B")
                        + "',[details_flow_id],[user_code],[username],[content],[create_man],[create_time],'" + MY_DB.DBText(System.Web.HttpContext.Current.Session["username"].ToString(), "B") + "','" 
                        + DateTime.Now.ToString() + "' FROM client_trace_plan WHERE flow_id='" + MY_Comm.ComText(flow_id.Value, "N") + "';");

                    // A result of 0 still refreshes the opener and closes the pop-up, just without
                    // a log entry. For example, an update of 1 row plus an insert of 1 row gives
                    // 2, which takes the logging branch.
                    if (iResult <= 0)
                    { ClientScript.RegisterStartupScript(Type.GetType("System.String"), "onclick", "if(parent.document.all.form1){parent.document.all.form1.submit()};self.close();", true); }
                    else
                    { sbContent.Append("\n客户编号：" + cId.Value); sbContent.Append("\n客户名称：" + client_name.Value); sbContent.Append("\n目的/类型：" + checked_rtype_list.Value); sbContent.Append("\n当前状态：" + rStatus.Value); sbContent.Append("\n交往阶段：" + rStage.Value); System_Setting.WW_Log(sbContent, this); ClientScript.RegisterStartupScript(Type.GetType("System.String"), "onclick", "if(parent.document.all.form1){parent.document.all.form1.submit()};self.close();", true); }
                }
                catch (Exception ex) { this.ALERT_ERROR("回访完成失败 ！请返回刷新后继续尝试。错误信息：" + ex.ToString()); }
            }
            else if (Submit_Action("Delete"))
            {
                try
                {
                    // Status and stage are both overwritten with '已删除', under the same
                    // pending-only condition as Finish.
                    int iResult = MY_DB.ExecuteNonQuery("UPDATE client_trace_plan SET [handle_status]='已删除',[work_stage]='已删除',[modify_man]='" + MY_DB.DBText(System.Web.HttpContext.Current.Session["username"].ToString(), "B") + "',[modify_time]='" + DateTime.Now.ToString() + "' WHERE [handle_status]='待处理' AND flow_id='"
                        + MY_Comm.ComText(flow_id.Value, "N") + "';");
                    // Unlike Finish, this copy takes handle_status and work_stage from the table.
                    // Because it runs after the update, the archived row carries the deleted
                    // values.
                    if (iResult > 0) iResult += MY_DB.ExecuteNonQuery("INSERT INTO client_trace_plan_out([flow_id],[client_flow_id],[contact_flow_id],[contact_name],[handle_status],[work_stage],[details_flow_id],[user_code],[username],[content],[create_man],[create_time],[modify_man],[modify_time]) "
                        + "SELECT [flow_id],[client_flow_id],[contact_flow_id],[contact_name],[handle_status],[work_stage],[details_flow_id],[user_code],[username],[content],[create_man],[create_time],'" + MY_DB.DBText(System.Web.HttpContext.Current.Session["username"].ToString(), "B") + "','"
                        + DateTime.Now.ToString() + "' FROM client_trace_plan WHERE flow_id='" + MY_Comm.ComText(flow_id.Value, "N") + "';");

                    if (iResult <= 0)
                    { ClientScript.RegisterStartupScript(Type.GetType("System.String"), "onclick", "if(parent.document.all.form1){parent.document.all.form1.submit()};self.close();", true); }
                    else
                    { sbContent.Append("\n客户编号：" + cId.Value); sbContent.Append("\n客户名称：" + client_name.Value); sbContent.Append("\n目的/类型：" + checked_rtype_list.Value); sbContent.Append("\n当前状态：" + rStatus.Value); sbContent.Append("\n交往阶段：" + rStage.Value); System_Setting.WW_Log(sbContent, this); ClientScript.RegisterStartupScript(Type.GetType("System.String"), "onclick", "if(parent.document.all.form1){parent.document.all.form1.submit()};self.close();", true); }
                }
                catch (Exception ex) { this.ALERT_ERROR("删除失败 ！请返回刷新后继续尝试。错误信息：" + ex.ToString()); }
            }
            else
            {
                // A post whose action is neither Finish nor Delete gets the page's generic request
                // error.
                this.ALERT_ERROR(this.Request_Error);
            }            
        }
        else
        {
            if (!this.IsPostBack)
            {
                // Checkbox markup must be built before the plan's saved selection is written into
                // checked_rtype_list, so the client script can tick the matching boxes.
                Set_Rtype_Checkbox_List();

                // Each option's value is kind_no, and '取消' starts selected. A loaded plan later
                // replaces that choice by assigning the stored value.
                DataSet MyDS = MY_DB.DsSql("SELECT * FROM client_prop WHERE kind_type='client_trace_plan_status' AND used_flag<4 ORDER BY kind_no ASC;");
                for (int i = 0; i < MyDS.Tables[0].Rows.Count; i++)
                { ListItem MyItem = new ListItem(MyDS.Tables[0].Rows[i]["kind_name"].ToString(), MyDS.Tables[0].Rows[i]["kind_no"].ToString()); if (MyDS.Tables[0].Rows[i]["kind_name"].ToString() == "取消") MyItem.Selected = true; this.rStatus.Items.Add(MyItem); }
                MyDS = MY_DB.DsSql("SELECT * FROM client_prop WHERE kind_type='client_trace_plan_stage' AND used_flag<4 ORDER BY kind_no ASC;");
                for (int i = 0; i < MyDS.Tables[0].Rows.Count; i++)
                { ListItem MyItem = new ListItem(MyDS.Tables[0].Rows[i]["kind_name"].ToString(), MyDS.Tables[0].Rows[i]["kind_no"].ToString()); if (MyDS.Tables[0].Rows[i]["kind_name"].ToString() == "取消") MyItem.Selected = true; this.rStage.Items.Add(MyItem); }

                // Convert.ToInt32 turns a missing "id" into 0, which leads to the blank-form
                // branch below.
                int iFlow_id = Convert.ToInt32(Request.QueryString.Get("id"));
                try
                {
                    // The join with v_client supplies the client code and name. follow_up_time is
                    // returned as an empty column so the row shape holds that field name.
                    DataSet trace_ds = MY_DB.DsSql(@"SELECT flow_id,client_flow_id,cId,client_name,rKind,rUser,rUsername,rContent,details_flow_id,handle_status,work_stage,CONVERT(varchar(10),finish_time,120) as finish_time,'' as follow_up_time
                                        FROM client_trace_plan,dbo.v_client WHERE cId=client_id AND flow_id=" + iFlow_id + ";");

                    // Both checks are needed, since id 0 or an id with no matching client yields
                    // no usable row.
                    if (iFlow_id > 0 && trace_ds.Tables[0].Rows.Count > 0)
                    {
                        flow_id.Value = MY_Comm.ComText(trace_ds.Tables[0].Rows[0]["flow_id"].ToString(), "N");
                        client_flow_id.Value = MY_Comm.ComText(trace_ds.Tables[0].Rows[0]["client_flow_id"].ToString(), "N");
                        cId.Value = trace_ds.Tables[0].Rows[0]["cId"].ToString();
                        client_name.Value = trace_ds.Tables[0].Rows[0]["client_name"].ToString();
                        rKind.Value = trace_ds.Tables[0].Rows[0]["rKind"].ToString();
                        rUser.Value = trace_ds.Tables[0].Rows[0]["rUser"].ToString();
                        rUsername.Value = trace_ds.Tables[0].Rows[0]["rUsername"].ToString();
                        // The raw text is kept in a hidden field, while the visible copy below is
                        // HTML-encoded. In that copy, apostrophes become ’ and newlines become <br
                        // />.
                        rContent_old.Value = trace_ds.Tables[0].Rows[0]["rContent"].ToString();
                        rContent.Text = System.Web.HttpUtility.HtmlEncode(trace_ds.Tables[0].Rows[0]["rContent"].ToString()).Replace("'","’").Replace("\n", "<br />");
                        checked_rtype_list.Value = trace_ds.Tables[0].Rows[0]["details_flow_id"].ToString();
                        // Assigning Value selects the option whose kind_no equals the stored
                        // status, overriding the '取消' default.
                        rStatus.Value = trace_ds.Tables[0].Rows[0]["handle_status"].ToString();
                        rStage.Value = trace_ds.Tables[0].Rows[0]["work_stage"].ToString();
                        // finish_time arrives already cut to yyyy-mm-dd by CONVERT style 120.
                        follow_up_time.Value = trace_ds.Tables[0].Rows[0]["finish_time"].ToString();
                    }
                    else
                    {
                        // With no plan loaded, the date field defaults to today.
                        follow_up_time.Value = DateTime.Now.ToString("yyyy-MM-dd");
                    }
                }
                catch (Exception ex)
                {
                    this.ALERT_ERROR(ex.ToString());
                }
            }
        }
    }

    /// <summary>
    /// Builds one checkbox per active trace-plan type and stores the count in rtype_count. Each box
    /// uses flow_id for its id, name and value, and calls fn_CheckRtypeBox when clicked. The markup
    /// is appended to rType_list, so a second call would duplicate it.
    /// </summary>
    protected void Set_Rtype_Checkbox_List()
    {
        try
        {
            DataSet MyDS = MY_DB.DsSql("SELECT flow_id,kind_name FROM client_prop WHERE kind_type='client_trace_plan_type' AND used_flag<4 ORDER BY kind_no ASC;");
            for (int i = 0; i < MyDS.Tables[0].Rows.Count; i++)
            {
                rType_list += "<input type=\"checkbox\" id=\"rType_" + MyDS.Tables[0].Rows[i]["flow_id"].ToString() + "\" name=\"rType_" + MyDS.Tables[0].Rows[i]["flow_id"].ToString() + "\" title=\"checked_rtype_list\" value=\"" + MyDS.Tables[0].Rows[i]["flow_id"].ToString() + "\" onclick=\"fn_CheckRtypeBox()\" />" + MyDS.Tables[0].Rows[i]["kind_name"].ToString() + "\n";
            }
            rtype_count.Value = MyDS.Tables[0].Rows.Count.ToString();
        }
        catch (Exception ex)
        {
            // On failure the checkbox markup is replaced by the error text, so the form shows the
            // message instead of the boxes.
            rType_list = "参数配置失败:" + ex.ToString();
        }
    }
}
