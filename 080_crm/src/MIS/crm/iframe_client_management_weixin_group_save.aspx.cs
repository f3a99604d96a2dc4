/*
 * Adds posted client ids to a group record and tags each of those clients with the group's name.
 * Page_Load passes the posted sort_id to get_weixin_group. That method loads the group's
 * comma-delimited member list and name from cdm_base_inf, merges the add_client ids into the list
 * and writes it back. It then rewrites each listed client's weixin_group in CRM_client so the list
 * holds the group name once, and replies with a script that alerts and reloads the parent frame's
 * group page.
 */
using System;
using System.Data;

public partial class MIS_crm_iframe_client_management_weixin_group_save : System.Web.UI.Page
{
    /// <summary>
    /// Handles the Load event of the Page control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The save runs only when a non-empty sort_id is posted; otherwise the handler does
        // nothing further.
        string id = Request.Form["sort_id"];
        if (!string.IsNullOrEmpty(id))
        {
            get_weixin_group(id);
            return;
        }
    }//Page_Load End

    private static string SqlText(string value)
    {
        // Doubles every single quote so the value stays inside the quoted SQL literal; null passes
        // through as null.
        return value == null ? null : value.Replace("'", "''");
    }
    
    private void get_weixin_group(string id)
    {
        HtmEndNameSpace.HtmEnd thehtmend = new HtmEndNameSpace.HtmEnd();
        if (string.IsNullOrEmpty(id))
        {
            thehtmend.GetHtmEnd("ID参数传入错误！");
        }
        if (id.Length > 20)
        {
            thehtmend.GetHtmEnd("ID参数长度传入错误！");
        }

        DbConnNameSpace.DbConn thecon = new DbConnNameSpace.DbConn();
        string addclient = Request.Form["add_client"];
        // Kept separately because addclient is rewritten below, while the client loop needs the
        // ids as they were posted.
        string addclientid = Request.Form["add_client"];

        if (!string.IsNullOrEmpty(addclient))
        {
            string sql = "";
            string templatecontent = "";
            string sortname = "";

            sql = "select template_content,sort_content_name from cdm_base_inf where id='" + SqlText(id) + "'";     //分组管理表
            DataSet ds = thecon.GetDataSet(sql, "menuTable");
            DataTable dt = ds.Tables["menuTable"];
            // When no group row matches, templatecontent and sortname stay empty, so the posted
            // ids start a fresh list.
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    templatecontent = dt.Rows[0]["template_content"].ToString();
                    sortname = dt.Rows[0]["sort_content_name"].ToString();
                }
            }

            if (templatecontent != "")
            {
                addclient = templatecontent + "," + addclient + ",";
                if (addclient.Length < 3)
                {
                    addclient = "";
                }
                // Replace does not overlap matches, so ",,," becomes ",," after one pass and needs
                // the second; e.g. ",a,b," plus "c,d" gives ",a,b,,c,d," and then ",a,b,c,d,".
                addclient = addclient.Replace(",,", ",");
                addclient = addclient.Replace(",,", ",");
            }
            else
            {
                // Wraps the ids in leading and trailing commas, e.g. "c,d" becomes ",c,d,".
                addclient = "," + addclient + ",";
            }

            sql = "update cdm_base_inf set template_content='" + SqlText(addclient) + "' where id='" + SqlText(id) + "'";     //分组管理表
            thecon.ExecSQL(sql);

            //给客户表中  weixin_group客户微信菜单分组(个人分组) 添加
            string[] allclient = addclientid.Split(',');
            // Each posted id is looked up on its own; ids with no matching client row are skipped.
            for (int j = 0; j < allclient.Length; j++)
            {
                sql = "select weixin_group from CRM_client where c_flow_id='" + SqlText(allclient[j]) + "'";
                DataSet menuDataSet = thecon.GetDataSet(sql, "weixin_group_allTable");
                DataTable allTable = menuDataSet.Tables["weixin_group_allTable"];
                if (allTable != null)
                {
                    if (allTable.Rows.Count > 0)
                    {
                        string weixingroup = "";
                        weixingroup = allTable.Rows[0]["weixin_group"].ToString();
                        // Removing an existing ",name," before appending keeps the group name from
                        // appearing twice: ",g1,VIP," with sortname "VIP" becomes ",g1,", then
                        // ",g1,,VIP,", and finally ",g1,VIP,".
                        weixingroup = weixingroup.Replace("," + sortname + ",", ",");
                        weixingroup = weixingroup + "," + sortname + ",";
                        if (weixingroup.Length < 3)
                        {
                            weixingroup = "";
                        }
                        weixingroup = weixingroup.Replace(",,", ",");
                        weixingroup = weixingroup.Replace(",,", ",");

                        sql = "update CRM_client set weixin_group='" + SqlText(weixingroup) + "' where c_flow_id='" + SqlText(allclient[j]) + "';";
                        thecon.ExecSQL(sql);
                    }
                }
            } //循环结束

            // The reply is written only after every update has run, and only when add_client was
            // posted.
            Response.Write("<script type=\"text/javascript\" language=\"javascript\">");
            Response.Write("alert('添加成功！');");
            Response.Write("parent.location.href='client_management_weixin_group.aspx';");
            Response.Write("</script>");
        }
    }  //定义函数果保存选择的客户到指定分组
}
