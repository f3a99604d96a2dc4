/*
 * Removes a posted, comma-separated set of client ids from the comma-separated list held in
 * content_ntext_2 of one scm_product_sort row. It then writes the list back and sends a script
 * that shows an alert and sends the parent window to the setup page. Page_Load passes the posted
 * sort_id to get_weixin_group, which does the read, the edit and the update through DbConn, using
 * Left and Right to trim edge commas.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DbConnNameSpace;
using System.Drawing.Text;
using HtmEndNameSpace;

public partial class MIS_new_drp_iframe_out_order_product_client_delete_save : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string id = Request.Form["sort_id"];
        if (!string.IsNullOrEmpty(id))
        {
            get_weixin_group(id);
        }
    }
   
    private void get_weixin_group(string id)
    {
        //验证输入是否存在注入代码
        HtmEnd End = new HtmEnd();
        
        if (string.IsNullOrEmpty(id))
        {
            End.GetHtmEnd("ID参数传入错误！");
        }

        if (id.Length > 20)
        {
            End.GetHtmEnd("ID参数长度传入错误！");
        }
        DbConn MyConn = new DbConn();

        string delete_menu_id = Request.Form["delete_client"];//获取页面所有生产厂家id
        if (!string.IsNullOrEmpty(delete_menu_id))
        {
            string product_sort_client = "";
            string S_IS_sql = "select content_ntext_2 from scm_product_sort where id='" + id.Replace("'", "''") + "'";
            DataSet MyDS_IS = MyConn.GetDataSet(S_IS_sql, "menuTable");
            DataTable MyDT_IS = MyDS_IS.Tables["menuTable"];
            // With no matching row the list stays empty, so after wrapping it is ",," and an empty
            // value is written back.
            if (MyDT_IS != null && MyDT_IS.Rows.Count > 0)
            {
                product_sort_client = MyDT_IS.Rows[0]["content_ntext_2"].ToString();//数据库中对应此分类下的生产厂家
            }
            // Wrapping in commas lets every id, first and last included, match the pattern ",id,";
            // for example "3,5,7" becomes ",3,5,7," and removing 5 leaves ",3,7,".
            product_sort_client = "," + product_sort_client + ",";
            if (delete_menu_id != "" && delete_menu_id.Substring(0, 1) == ",")
            {
                // Right with length minus one keeps all but the first character, so ",5,7" becomes
                // "5,7".
                delete_menu_id = Right(delete_menu_id, delete_menu_id.Length - 1);//去掉最前面的“,”
            }
            if (delete_menu_id != "" && delete_menu_id.Substring(delete_menu_id.Length - 1, 1) == ",")
            {
                delete_menu_id = Left(delete_menu_id, delete_menu_id.Length - 1);//去掉最后一位的“,”
            }
            // Each piece is removed whole, so id 5 does not touch 15 or 50.
            string[] str_split = delete_menu_id.Split(',');//先根据页面有哪些生产厂家id截取数组
            for (int i = 0; i < str_split.Length; i++)
            {
                product_sort_client = product_sort_client.Replace("," + str_split[i] + ",", ",");
            }
            if (product_sort_client != "" && product_sort_client.Substring(0, 1) == ",")
            {
                product_sort_client = Right(product_sort_client, product_sort_client.Length - 1);//去掉最前面的“,”
            }
            if (product_sort_client != "" && product_sort_client.Substring(product_sort_client.Length - 1, 1) == ",")
            {
                product_sort_client = Left(product_sort_client, product_sort_client.Length - 1);//去掉最后一位的“,”
            }
            if (product_sort_client != "")
            {
                // Merges a doubled comma left inside the list into a single comma.
                product_sort_client = product_sort_client.Replace(",,", ",");
            }
            
            // Single quotes are doubled before each value is placed inside a SQL string literal.
            string MySQL_W = "update scm_product_sort set content_ntext_2='" + product_sort_client.Replace("'", "''") + "' where id='" + id.Replace("'", "''") + "';";
            string MySQL = MySQL_W;
            MyConn.ExecSQL(MySQL);

            Response.Write("<script type=\"text/javascript\" language=\"javascript\">");
            Response.Write("alert('删除成功！');");
            Response.Write("parent.location.href='out_order_product_sort_setup.aspx';");
            Response.Write("</script>");
        }

    }

    //字符串截取方法
    private string Left(string param, int length)
    {
        string result = "";
        if (param.Length > 0)
        {
            // Returns the first length characters, or "" when param is empty.
            result = param.Substring(0, length);
        }
        return result;
    }

    //字符串截取方法
    private string Right(string param, int length)
    {
        string result = "";
        if (param.Length > 0)
        {
            // Returns the last length characters, or "" when param is empty.
            result = param.Substring(param.Length - length, length);
        }
        return result;
    }
    
}
