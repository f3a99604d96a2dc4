/*
 * Serves the shareholder and contact edit page: it checks the session's permission strings, and on
 * a posted save it writes one contact record and the records that queue it for approval. The save
 * path gathers the posted fields into one shared parameter list, extends the SET clause with up to
 * two uploaded pictures, and picks update or insert-then-update by whether cid was posted. It then
 * runs two batches on one connection: first the change-approval row, whose returned id becomes
 * flow_id, and then the contact save. After that, a separate transaction adds the flow header,
 * flow parameter and flow step rows keyed by that flow_id. Finally it redirects back with any
 * upload messages.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Collections.Generic;
using System.Configuration;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using org.in2bits.MyXls;
using System.Web;

public partial class MIS_crm_client_info_edit_shareholder : SalesMasterPage
{
    protected DataView dv;
    protected FileUploadHelper_New new_helper;
    private string str_cid;
    private string str_flow_id;
    /// <summary>
    /// Each request first passes the permission gate; only a form post with action=save goes on to
    /// write anything, so a plain GET only fills str_cid and str_flow_id.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The check is a substring search, so the code only has to appear somewhere in either
        // session string; for example "1200,1500" passes.
        string purview = "1500";//经理MIS_manager_purview、成员MIS_sales_purview
        // When both session strings are null or empty the request goes to the else branch and gets
        // the expired-login page instead of the unauthorised page.
        if ((Session["MIS_manager_purview"] != null && Session["MIS_manager_purview"].ToString() != "")
            || (Session["MIS_sales_purview"] != null && Session["MIS_sales_purview"].ToString() != ""))
        {
            // Convert.ToString turns a null session value into "", and IndexOf on "" gives -1, so
            // the page is refused only when neither string contains the code.
            if ((Convert.ToString(Session["MIS_manager_purview"]).IndexOf(purview) == -1) && (Convert.ToString(Session["MIS_sales_purview"]).IndexOf(purview) == -1))
            {
                Response.Write("<link href='/adaptive/commontable/css/main.css' type=text/css rel=stylesheet ></link>");
                Response.Write("<div style='width:100%'>");
                Response.Write("<div style='width:100%;float:left;line-height:160px;'>");
                Response.Write("<center>");
                Response.Write("<span style='font-size:16px;font-weight:bold;text-align:center;vertical-algin:middle;'>您当前未被授权此平台操作权限！</span>");
                Response.Write("</center>");
                Response.Write("</div>");
                Response.Write("</div>");
                // Response.End stops the request here, so none of the save logic below runs for a
                // refused user.
                Response.End();
            }
        }
        else
        {
            Response.Write("<link href='/adaptive/commontable/css/main.css' type=text/css rel=stylesheet ></link>");
            Response.Write("<div style='width:100%'>");
            Response.Write("<div style='width:100%;float:left;line-height:160px;'>");
            Response.Write("<center>");
            Response.Write("<span style='font-size:16px;font-weight:bold;text-align:center;vertical-algin:middle;'>您的登录信息已失效，请重新登陆！</span>");
            Response.Write("</center>");
            Response.Write("</div>");
            Response.End();
        }
        
        // str_cid is read only from the query string, while str_flow_id comes from Request.Params,
        // which also searches form fields, cookies and server variables; both become "" when
        // absent.
        str_cid = (!String.IsNullOrEmpty(Request.QueryString["action_cid"])) ? Request.QueryString["action_cid"].ToString().Trim() : "";
        str_flow_id = (!String.IsNullOrEmpty(Request.Params["action_flow_id"])) ? Request.Params["action_flow_id"].ToString().Trim() : "";

        #region 附件保存处理
        if (Request.Form["action"] == "save")
        {
            String Mssage = "";
            SalesList sale = new SalesList();

            // The cid value decides the SQL path later: an empty cid means a new contact row is
            // inserted, and a non-empty one means the existing row is updated and diffed.
            String cid = sale.checkPost(Request.Form["cid"], 1000);//客细表cid
            String belong_client_flow_id = sale.checkPost(Request.Form["belong_client_flow_id"], 1000);//客户id
            String tr_num = sale.checkPost(Request.Form["tr_num"], 1000);//所有客户联系人id

            String contact_code = sale.checkPost(Request.Form["contact_code"], 1000);//联系人id
            String contact_name = sale.checkPost(Request.Form["contact_name"], 4000);//联系人名称
            String contact_share_proportion = sale.checkPost(Request.Form["contact_share_proportion"], 4000);//股份比例
            String contact_mobile = sale.checkPost(Request.Form["contact_mobile"], 200);//联系人手机
            String contact_email = sale.checkPost(Request.Form["contact_email"], 200);//联系人Email
            String contact_tel = sale.checkPost(Request.Form["contact_tel"], 200);//电话
            String contact_qq = sale.checkPost(Request.Form["contact_qq"], 200);//qq
            String contact_weixin = sale.checkPost(Request.Form["contact_weixin"], 200);//weixin
            String contact_address = sale.checkPost(Request.Form["contact_address"], 200);//地址
            String contact_note = sale.checkPost(Request.Form["contact_note"], 200);//备注
            String contact_card_no = sale.checkPost(Request.Form["contact_card_no"], 200);//身份证
            // Without a MIS_ID in the session, alter_id falls back to "0", and that value is
            // stored as the editor and submitter.
            string alter_id = (Session["MIS_ID"] != null && Session["MIS_ID"].ToString() != "") ? Session["MIS_ID"].ToString() : "0";//操作人ID

            // This SET clause is the base for the update; picture columns are added to it later
            // with a leading comma, so it must never end in a comma.
            String sql_contact = " contact_name = @contact_name,"+
                               " contact_share_proportion = @contact_share_proportion,"+
                               " contact_mobile = @contact_mobile,"+
                               " contact_email = @contact_email,"+
                               " contact_tel = @contact_tel,"+
                               " contact_qq = @contact_qq,"+
                               " contact_weixin = @contact_weixin,"+
                               " contact_address = @contact_address,"+
                               " contact_note = @contact_note,"+
                               " contact_card_no = @contact_card_no";

            // One list serves both SQL batches on the first connection, so every @name used in the
            // save SQL and in the approval SQL must be added here. The ?? "" keeps a null form
            // value from reaching SqlParameter as null, because a parameter with a null value is
            // not sent at all and the query would then fail for lack of it.
            List<SqlParameter> paras = new List<SqlParameter>();
            paras.Add(new SqlParameter("@cid", (object)cid ?? ""));
            paras.Add(new SqlParameter("@belong_client_flow_id", (object)belong_client_flow_id ?? ""));
            paras.Add(new SqlParameter("@contact_code", (object)contact_code ?? ""));
            paras.Add(new SqlParameter("@contact_name", (object)contact_name ?? ""));
            paras.Add(new SqlParameter("@contact_share_proportion", (object)contact_share_proportion ?? ""));
            paras.Add(new SqlParameter("@contact_mobile", (object)contact_mobile ?? ""));
            paras.Add(new SqlParameter("@contact_email", (object)contact_email ?? ""));
            paras.Add(new SqlParameter("@contact_tel", (object)contact_tel ?? ""));
            paras.Add(new SqlParameter("@contact_qq", (object)contact_qq ?? ""));
            paras.Add(new SqlParameter("@contact_weixin", (object)contact_weixin ?? ""));
            paras.Add(new SqlParameter("@contact_address", (object)contact_address ?? ""));
            paras.Add(new SqlParameter("@contact_note", (object)contact_note ?? ""));
            paras.Add(new SqlParameter("@contact_card_no", (object)contact_card_no ?? ""));
            paras.Add(new SqlParameter("@alter_id", alter_id));

            #region 附件处理
            // Files are stored under the mapped physical directory, and the relative path
            // (datapath plus "/") is what the upload helper gets as its relative location.
            string datapath = OAConfParameter.GetSettingValue("CRMEnclosureDir");//附件保存盘符

            string directory; //文件传放目录
            string file_relative_path;//附件的相对路径  
            directory = Server.MapPath(datapath) + "" + "/";
            file_relative_path = datapath + "/";
            String my_mark = sale.GetRndNum(3);//附件水印
            string file_all_name = ""; //上传文件的文件名称
            string message = "";  //执行返回信息
            FileUploadHelper_New pubfile = new FileUploadHelper_New();//初始化附件类

            FileUploadHelper_New pubfile2 = new FileUploadHelper_New();//初始化附件类

            string hidden_company_code = ""; //固定附件，放法，企业文件名称的固定编码

            // The first picture is read from the posted file field keyed by this name; the second
            // block below repeats the same steps with its own helper and column set.
            hidden_company_code = "contact_pic_1";
            pubfile.InitFileUpload(Request, hidden_company_code, directory, file_relative_path);
            //获取要保存的附件名
            file_all_name = pubfile.get_file_name();
            //保存附件
            if (file_all_name != "" && file_all_name != null)
            {
                // Picture columns are added to the SET clause only when a file was actually named,
                // so an edit without a new picture leaves the stored picture, type and size
                // unchanged.
                pubfile.FilePath = datapath;
                pubfile.upload_file();
                sql_contact = sql_contact + " ,file_type = @file_type,"
                                + "contact_pic = @contact_pic";
                paras.Add(new SqlParameter("@file_type", (object)pubfile.get_filetype() ?? ""));
                paras.Add(new SqlParameter("@contact_pic", file_all_name));
                //添加附件大小保存
                long nSize = pubfile.UploadFile.ContentLength/1024;
                // The size is stored in whole kilobytes by integer division: 1,536,000 bytes gives
                // 1500, and any file under 1024 bytes gives 0.
                sql_contact = sql_contact + " ,file_size = @file_size";
                paras.Add(new SqlParameter("@file_size", nSize.ToString()));
            }
            //附件保存结束
            message = pubfile.get_return_message();
            // The helper's message is collected whether or not a file was saved, so a message
            // produced without an upload still reaches the redirect.
            if (message != "" && message != null)
            {
                Mssage = message;
            }

            hidden_company_code = ""; //固定附件，放法，企业文件名称的固定编码
            // The second picture uses separate columns (file_type2, contact_pic2, file_size2) and
            // sets the helper's image options before upload_file is called.
            hidden_company_code = "contact_pic_2";
            pubfile2.InitFileUpload(Request, hidden_company_code, directory, file_relative_path);
            //获取要保存的附件名
            file_all_name = pubfile2.get_file_name();
            //保存附件
            if (file_all_name != "" && file_all_name != null)
            {
                pubfile2.FilePath = datapath;//保存附件变量
                pubfile2.isimage = 0;//是否生产缩略图
                pubfile2.save_image_width = 160;//缩略图宽度
                pubfile2.save_image_height = 120;//缩略图高度
                pubfile2.upload_file();

                sql_contact = sql_contact + " ,file_type2 = @file_type2,"
                                + "contact_pic2 = @contact_pic2";
                paras.Add(new SqlParameter("@file_type2", (object)pubfile2.get_filetype() ?? ""));
                paras.Add(new SqlParameter("@contact_pic2", file_all_name));

                //添加附件大小保存
                long nSize = pubfile2.UploadFile.ContentLength/1024;
                sql_contact = sql_contact + " ,file_size2 = @file_size2";
                paras.Add(new SqlParameter("@file_size2", nSize.ToString()));
            }
            //附件保存结束
            message = pubfile2.get_return_message();
            if (message != "" && message != null)
            {
                // Messages are joined with ";", so if only the second upload reports something the
                // result starts with a semicolon, for example ";message2".
                Mssage = Mssage + ";" + message;
            }

            #endregion

            // The update finds the row by contact_flow_id = @contact_code, not by cid. It also
            // stamps alter_date and alter_id.
            string sql = "update sales_customer_linkman_info set " + sql_contact +
                        ",alter_date = getdate(),alter_id = @alter_id" +
                        " where contact_flow_id = @contact_code";
           
            // For a new contact, the insert writes only the basic columns. The same SET clause
            // then runs as an update to fill share proportion, card number and any picture
            // columns. On this path alter_date and alter_id are not set.
            if (cid == "")
            {
                sql = " insert into sales_customer_linkman_info(cid, belong_client_flow_id," +
                    "contact_flow_id, contact_name, contact_mobile, contact_email, contact_tel, contact_qq," +
                    " contact_weixin, contact_address,contact_note, add_date, add_id) values (@cid,@belong_client_flow_id," +
                    "@contact_code,@contact_name,@contact_mobile,@contact_email,@contact_tel" +
                    ",@contact_qq" +
                    ",@contact_weixin,@contact_address,@contact_note,getdate(),@alter_id)" +
                    ";update sales_customer_linkman_info set " + sql_contact +
                    " where contact_flow_id = @contact_code";
            }


            // uniqueId is the 18-digit timestamp string, an underscore and a non-negative random
            // int. It becomes both the approval row's flow_id and the flow step's id further down.
            Random ran = new Random();
            string uniqueId = DateTime.Now.ToString("yyyyMMddHHmmssffff") + "_" + ran.Next();

            #region 客户的基本联系人信息
            // The approval row is written as INSERT ... SELECT with @uniqueid declared inside the
            // batch, so the same batch can return it at the end.
            string sql_change_info = "declare @uniqueid nvarchar(50);set @uniqueid='" + uniqueId + "';" +
                                    "insert into sales_change_approval(flow_id,operation_submitter,change_id,operation_type,change_type,check_state," +
                                    "ProductName,ss,approval_submitter,approval_result,created_by,created_date,updated_date) select " +
                                    "@uniqueid," + //流程编号
                                    "@alter_id," + //流程提交人
                                    "@cid," +//关联模块ID
                                    "'3'," +//操作类型：基本资料
                                    "'13'," +//变更类型
                                    "'0'," ;//审批状态 
                                    //根据客户ID查出客户名称
            sql_change_info += "(SELECT corp_name FROM sales_customer  WHERE corp_flow_id=@belong_client_flow_id)," + 
                                    "'步骤：联系人管理（' + isnull((SELECT contact_name FROM sales_customer_linkman_info  WHERE contact_flow_id=@contact_code),@contact_name) + '）：" +
                                    "'+";
            
            // The ss column value is an SQL string expression. It starts with a step label holding
            // the stored contact name, or the posted name when no row matches, and then adds one
            // diff piece per field.
            sql_change_info += "''";
            // Diff pieces are only built for an existing contact, and only for fields posted
            // non-empty, so clearing a field leaves no trace in the diff. Each piece compares the
            // joined row's column with the new value and yields '' when they are equal. For
            // example, a stored mobile of A and a posted B gives "手机：A->B;".
            if (cid != "")
            { 
                if (contact_name != "" && contact_name != null)
                {
                    sql_change_info += "+(case when contact_name=@contact_name then '' else '联系人：'+contact_name +'->'+@contact_name+';' end)";
                }

                if (contact_share_proportion != "" && contact_share_proportion != null)
                {
                    sql_change_info += "+(case when contact_share_proportion=@contact_share_proportion then '' else '股份比例：'+contact_share_proportion +'->'+@contact_share_proportion+';' end)";
                }

                if (contact_mobile != "" && contact_mobile != null)
                {
                    sql_change_info += "+(case when contact_mobile=@contact_mobile then '' else '手机：'+contact_mobile +'->'+@contact_mobile+';' end)";
                }

                if (contact_tel != "" && contact_tel != null)
                {
                    sql_change_info += "+(case when contact_tel=@contact_tel then '' else '办公电话：'+contact_tel +'->'+@contact_tel+';' end)";
                }

                if (contact_email != "" && contact_email != null)
                {
                    sql_change_info += "+(case when contact_email=@contact_email then '' else 'Email：'+contact_email +'->'+@contact_email+';' end)";
                }

                if (contact_qq != "" && contact_qq != null)
                {
                    sql_change_info += "+(case when contact_qq=@contact_qq then '' else 'qq：'+contact_qq +'->'+@contact_qq+';' end)";
                }

                if (contact_weixin != "" && contact_weixin != null)
                {
                    sql_change_info += "+(case when contact_weixin=@contact_weixin then '' else '微信：'+contact_weixin +'->'+@contact_weixin+';' end)";
                }

                if (contact_address != "" && contact_address != null)
                {
                    sql_change_info += "+(case when contact_address=@contact_address then '' else '联系地址：'+contact_address +'->'+@contact_address+';' end)";
                }

                if (contact_note != "" && contact_note != null)
                {
                    sql_change_info += "+(case when contact_note=@contact_note then '' else '备注：'+contact_note +'->'+@contact_note+';' end)";
                }

                if (contact_card_no != "" && contact_card_no != null)
                {
                    sql_change_info += "+(case when contact_card_no=@contact_card_no then '' else '身份证号：'+contact_card_no +'->'+@contact_card_no+';' end)";
                }
            }

            // The remaining values fill approval_submitter with the editor's realname in brackets,
            // an empty approval_result, the fixed created_by text and both dates. Selecting from
            // (select 1) with a left join keeps at least one row to insert even when no contact
            // row exists yet.
            sql_change_info += " ," +
                                "'（创建：'+" +
                                "(SELECT realname FROM powerlimits where id =@alter_id)" + //添加人
                                "+'）',''," + //提交人审批意见
                                "'提交审批'," +
                                "getdate()," +
                                "getdate() from (select 1 as x) t left join sales_customer_linkman_info on contact_flow_id=@contact_code";
            #endregion

            // This connection has no transaction, so the approval row and the contact save are
            // committed separately from each other and from the flow records below.
            SqlConnection saveConn = new SqlConnection(ConfigurationManager.AppSettings["SOASqlConnectString"]);
            saveConn.Open();
            //先记变更审批（比对保存前的旧值），再保存
            sql_change_info += ";select @uniqueid;";
            // The approval batch must run before the save, so that its diff reads the column
            // values as they were before this edit.
            SqlCommand saveCmd = new SqlCommand(sql_change_info, saveConn);
            saveCmd.CommandType = CommandType.Text;
            saveCmd.Parameters.AddRange(paras.ToArray());

            #region 3、判断是否需要创建客户审批任务,针对基本信息
            // ExecuteScalar returns the trailing select @uniqueid, so flow_id equals uniqueId.
            string flow_id = saveCmd.ExecuteScalar().ToString();//添加/修改客户基本资料审批记录
            // The same command, with its parameters still attached, is reused for the save SQL.
            // Parameters that this statement does not reference are simply unused.
            saveCmd.CommandText = sql;
            saveCmd.ExecuteNonQuery();
            saveConn.Close();
            #endregion

            #region 添加客户联系人审批任务
            // The three workflow inserts share one transaction on a new connection and are
            // committed together only after all three succeed.
            SqlConnection conn = new SqlConnection(ConfigurationManager.AppSettings["SOASqlConnectString"]);
            conn.Open();
            SqlTransaction tran;//定义SqlTransaction对象实例tran
            tran = conn.BeginTransaction();//调用BeginTransaction方法在事务处理器上创建事务

            SqlCommand insertCmd = new SqlCommand();//Command用来处理增加流程任务数据
            insertCmd.Connection = conn;
            insertCmd.Transaction = tran;
            // Only the customer id is passed as a parameter here; flow_id and uniqueId are written
            // into the SQL text directly.
            insertCmd.Parameters.AddWithValue("@belong_client_flow_id", (object)belong_client_flow_id ?? "");

            // Step 1 adds the flow header: ProcessCaseId is the customer's add_id, looked up
            // through the customer id, and both ProcessCaseName and id hold flow_id, which links
            // the header to the approval row.
            sql_change_info = "";
            //step 1、生成流程记录
            sql_change_info = "insert into Power_HomeFlow (ProcessCaseId,ProcessCaseName,processdefID,ProcessIsMoreUser," +
                            "ProcessIntervalMinutes,ProcessAppUrl,ProcessCaseBeginTime,ProcessCaseCreateTime," +
                            "ProcessCasestate,id,UpID,isFinished,reportSubmitturnpowerType,reportSubmitturnpower,iskind,updateDate)" + 
                            " values(" +
                            "(select add_id from sales_customer where corp_flow_id = @belong_client_flow_id)," +//creater
                            "'" + flow_id + "'," +//操作类型ID，便于查询
                            "'12'," +//流程定义ID，查客户审批流程定义ID
                            "'0'," +//超期任务是否自动删除
                            "'0'," +//邮件短信发送时间间隔
                            "'', " +//不做URL条件
                            "getdate(),getdate(), " +
                            "'未处理'," +//流程状态
                            "'" + flow_id + "'," +//流程实例ID，将客户ID与流程关联
                            "'0'," +//上级流程ID
                            "'0'," +//是否完成
                            "''," +//转签类型，固定为员工
                            "'',"+//固定为客户email
                            "'流程'," +//审批类型，客户审批时为流程，非客户审批为“固定”
                            "getdate())";

            insertCmd.CommandText = sql_change_info;
            insertCmd.CommandType = CommandType.Text;
            insertCmd.ExecuteNonQuery();

            //step 2、生成流程参数记录
            sql_change_info = "insert into Power_HomeFlowParameter (processcaseid,flyName,flyDefaultValue,flyType,flyTitle,flyIndex) " +
                            "values(" +
                            "'" + flow_id + "'," +//存放流程ID
                            "'customer_flow_id'," +//固定为customer_flow_id
                            "@belong_client_flow_id," +//流程参数默认值，存放对应的客户ID
                            "'varchar'," +//固定为varchar
                            "'采购商ID'," +//客户ID说明
                            "'910000')"; 
            // Step 2 stores the customer id as the flow's customer_flow_id parameter under the
            // same flow_id.
            insertCmd.CommandText = sql_change_info;
            insertCmd.CommandType = CommandType.Text;
            insertCmd.ExecuteNonQuery();

            //step 3、生成流程状态记录
            sql_change_info = "insert into Power_HomeFlowStep (powerhomeflowid,site,stepmembername,stepstate,StepSubmitTurnpowerType," +
                              "stepfinishedMessage,id,stepPower,stepMobilePhone,stepEmail,remindTimeInterval,remindWay,UnID) " +
                              "values(" +
                              "'" + flow_id + "'," +//存放流程ID
                              "'667'," +//存放客户审批的位置
                              "(SELECT realname  FROM powerlimits where id='100' ),"+ //审批人
                              "'未处理',"+//状态
                              "''," + //不做定义
                              "'处理'," + //操作说明
                              "'" + uniqueId + "'," + //流程步骤ID，固定为时间戳+随机数 
                              "'一级审批',"+//操作类别名称
                              "(SELECT mobile  FROM powerlimits where id='100' ),"+//审批人手机
                              "(SELECT email  FROM powerlimits where id='100' ),"+//审批人信箱
                              "'0'," + //提醒延迟输时间
                              "'系统'," + 
                              "'0')";
            // Step 3 creates the pending step; the approver's name, mobile and email are all
            // looked up from the powerlimits row with id '100', and the step id reuses uniqueId.
            insertCmd.CommandText = sql_change_info ;
            insertCmd.CommandType = CommandType.Text;
            insertCmd.ExecuteNonQuery();

            // The commit is reached only when all three inserts succeed.
            tran.Commit();
            conn.Close();

            #endregion

            // The message is escaped for the URL, but cid and the customer id are appended as
            // posted. After an insert cid is still the posted empty value, so the page reloads
            // with an empty action_cid.
            Response.Redirect("client_info_edit_shareholder.aspx?Message=" + Uri.EscapeDataString(Mssage) + "&action=add&action_cid=" + cid + "&action_flow_id=" + belong_client_flow_id);
        }

        #endregion 
    }
}
