/*
 * Shows and edits a CRM client's field_* attributes (area, office, establish time, free days, fee
 * time, address, remark), which are stored as one row per attribute in crm_client_other_inf and
 * keyed by the client's flow id. Page_Load checks the client_id query value and loads the current
 * user's details. It then grants access through the 19.101724 permission or, failing that, a
 * per-client visibility query. searchOrders resolves the client's flow id and name into hidden
 * inputs and fills the text inputs from the stored rows. On postback the posted submit_str picks a
 * handler: edit_info replaces all attribute rows in one transaction, delete_info updates rows by
 * contact flow id, and both write to mis_action_log.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using FilterWordNameSpace;
using DbConnNameSpace;
using HtmEndNameSpace;
using UserPopedomNameSpace;


// 编辑基本信息

public class MIS_crm_client_info_edit_field : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
	/// <summary>
	/// Text inputs that searchOrders fills from the stored rows on every request, postbacks
	/// included.
	/// </summary>
	protected HtmlInputText field_area;
	protected HtmlInputText field_office;
	protected HtmlInputText field_establish_time;
	protected HtmlInputText field_free_days;
	protected HtmlInputText field_fee_time;
	protected HtmlInputText field_address;
	protected HtmlInputText field_remark;
	/// <summary>
	/// Hidden inputs that carry the client id, flow id and name into the page;
	/// belong_client_flow_id is read back by edit_info and delete_info.
	/// </summary>
	protected HtmlInputHidden contact_code;
	protected HtmlInputHidden tr_num;
	protected HtmlInputHidden cid;
	protected HtmlInputHidden belong_client_flow_id;
	protected HtmlInputHidden belong_client_name;
	protected HtmlForm form1;

	/// <summary>
	/// Typed views of the context's profile and application objects, made by casting the untyped
	/// Context properties.
	/// </summary>
	protected System.Web.Profile.DefaultProfile Profile
	{
		get{ return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
	}
		
	protected ASP.global_asax ApplicationInstance
	{
		get{ return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
	}


	// 页面间传值 Start
	protected string user_username = SqlEscape(System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value);
	/// <summary>
	/// Filled by get_user_info from userinf_view; user_username above comes from the oabusyusername
	/// cookie, quote-escaped, or is empty when that cookie is absent.
	/// </summary>
	protected string user_name = "";
	protected string user_dept = "";
	/// <summary>
	/// The fixed default is kept whenever the user has no position code, so the LIKE tests in
	/// get_client_info_view_popedom never see an empty code; an empty code would turn "code_%" into
	/// "_%", which matches any non-empty position code.
	/// </summary>
	protected string user_assist_position_all_code = "jalnevik2015";
	protected string user_position_all_code = "jalnevik2015";
	protected string table_info = "";
	// 页面间传值 End
	// 内部使用变量
		protected string contact_flow_id = "";
	
	/// <summary>
	/// The order of calls matters: the user lookup must run before the permission checks that use
	/// the position codes, and searchOrders runs before the postback handlers, which read the
	/// hidden inputs it fills.
	/// </summary>
	protected void Page_Load(object sender, EventArgs e)
	{		
		new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
		FilterWord cFilterWord = new FilterWord();
		//处理页面的LIB
		HtmEnd htm_end = new HtmEnd();
		
		string client_id = cFilterWord.GetFilterWord(Request.QueryString["client_id"]);
		// Appending "CS" and comparing makes one test cover both null and empty, because null +
		// "CS" is "CS"; the same idiom recurs throughout the class.
		if (client_id + "CS" == "CS")
		{
			htm_end.GetHtmEnd("客户ID参数传入错误！");
		}
		if (client_id.Length > 20)
		{
			htm_end.GetHtmEnd("参数非法赋值！");
		}
		//用户信息获取 Start
		get_user_info(user_username);
		//用户信息获取 End
		//权限获取 Start
		UserPopedom cUserPopedom = new UserPopedom();
		int edit_popedom_value;
		// The per-client query runs only when this permission value is below 1; a value of 1 or
		// more counts as visible straight away.
		edit_popedom_value = cUserPopedom.Get_userpopedom("19.101724");//编辑客户的权限
		int get_client_info_view_popedom_value = 0;
		if (edit_popedom_value < 1)
			get_client_info_view_popedom_value = get_client_info_view_popedom(client_id);
		else
			get_client_info_view_popedom_value = 1;
		if (get_client_info_view_popedom_value < 1)
		{
			htm_end.GetHtmEnd("无查看该客户权限，请先开通101724权限或取消该客户的保护状态！");
		}
		//权限获取 End
		//存储页面传递的参数
		cid.Value = client_id;
		// On a postback this overwrites the posted values of the inputs with the stored ones,
		// which is why the handlers read the new values from Request.Form.
		searchOrders(client_id);
		
		
		// submit_str is compared to exact lower-case strings; any other value, or none, only
		// redisplays the form.
		if (IsPostBack)
		{
			string submit_str="";
			submit_str = Request.Form["submit_str"];

			if (submit_str == "add")
			{
				save_info();
			}
			if (submit_str == "edit")
			{
				edit_info();
			}
			if (submit_str == "delete")
			{
				delete_info();
			}
		}//if (IsPostBack)
	}
	
	//判断用户是否有查看的权限
	private int get_client_info_view_popedom(string client_id)
	{
		int get_client_info_view_popedom_value = 0;
		string strSql;
			// A client matches when it is unprotected, protected but owned by the user, or lists
			// the user's name or position code between commas in its edit lists, or when the
			// owner's position code starts with the user's main or assist code followed by at
			// least one more character.
			strSql = "SELECT CRM_client.cid FROM mis_position RIGHT OUTER JOIN userinf ON mis_position.inner_id = userinf.position_inner_id RIGHT OUTER JOIN CRM_client ON userinf.username = CRM_client.cUsername where CRM_client.cid='" + client_id + "' and (CRM_client.client_protect_status='0' or (CRM_client.client_protect_status='1' and cUsername='" + user_username + "') or CRM_client.edit_username like '%," + user_username + ",%' or CRM_client.edit_position_code like '%," + user_position_all_code + ",%' or CRM_client.edit_position_code like '%," + user_assist_position_all_code + ",%' or mis_position.position_all_code like '" + user_position_all_code + "_%' or mis_position.position_all_code like '" + user_assist_position_all_code + "_%')";
			DbConn cDbConn=new DbConn();
			DataSet objDataSet=cDbConn.GetDataSet(strSql,"menuTable");
			DataTable objDataTable = objDataSet.Tables["menuTable"];

			// Any matching row counts as visible; the function returns only 0 or 1.
			if (objDataTable.Rows.Count > 0)
			{
				get_client_info_view_popedom_value = 1;
			}
		return get_client_info_view_popedom_value;
	}

	//新建场地信息处理
	private void save_info()
	{
	}
	
	//编辑场地信息处理
	private void edit_info()
	{
		// Rebuilds every attribute row for the client: it deletes the old rows, inserts one per
		// value, then logs the change and sends the user back to this page.
		int haveError = 0;
		FilterWord cFilterWord = new FilterWord();
		//处理页面的LIB
		HtmEnd htm_end = new HtmEnd();
		// Taken from the hidden control, which searchOrders has just set from the database for the
		// client_id in the query string.
		string belong_client_flow_id = SqlEscape(this.belong_client_flow_id.Value);
		string belong_client_name = SqlEscape(Request.Form["belong_client_name"]);
		// Used only to build the return URL after a successful save.
		string client_id = Request.Form["cid"];
		if (contact_code + "CS" == "CS")
		{
			haveError = 1;
			//编号不存在
			htm_end.GetAlert("客户：“" + belong_client_name + "”不存在或参数传入错误！请重新修改。");
		}
		if (haveError == 0)//没有错误则修改
		{
						DbConn cDbConn=new DbConn();
		string field_area = cFilterWord.GetFilterWord(Request.Form["field_area"]);
		string field_office = cFilterWord.GetFilterWord(Request.Form["field_office"]);
		string field_free_days = cFilterWord.GetFilterWord(Request.Form["field_free_days"]);
		// An empty free-days value is stored as "0" because it goes into other_content_n, the
		// numeric column, while the text fields go to other_content_t.
		if (field_free_days + "CS" == "CS")
		{
			field_free_days = "0";
		}
		string field_address = cFilterWord.GetFilterWord(Request.Form["field_address"]);
		string field_remark = cFilterWord.GetFilterWord(Request.Form["field_remark"]);
		// The two dates are only quote-escaped, not passed through GetFilterWord, and they are
		// written to other_content_d.
		string field_establish_time = SqlEscape(Request.Form["field_establish_time"]);
		string field_fee_time = SqlEscape(Request.Form["field_fee_time"]);
		
		// Deleting all seven attribute keys first keeps one row per key, so searchOrders can
		// safely read Rows[0] for each.
		string sSql = "delete from crm_client_other_inf where (other_flow_id='field_area' or other_flow_id='field_office' or other_flow_id='field_free_days' or other_flow_id='field_address' or other_flow_id='field_remark' or other_flow_id='field_establish_time' or other_flow_id='field_fee_time') and belong_client_flow_id='" + belong_client_flow_id + "';";
			
			string strSql = "";
			strSql = "insert into crm_client_other_inf (belong_client_flow_id, belong_client_name, other_flow_id, other_content_t, inputor, input_name, input_time) values ('" + belong_client_flow_id + "','" + belong_client_name + "','field_area','" + field_area + "','" + user_username + "','" + SqlEscape(user_name) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');insert into crm_client_other_inf (belong_client_flow_id, belong_client_name, other_flow_id, other_content_t, inputor, input_name, input_time) values ('" + belong_client_flow_id + "','" + belong_client_name + "','field_office','" + field_office + "','" + user_username + "','" + SqlEscape(user_name) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');insert into crm_client_other_inf (belong_client_flow_id, belong_client_name, other_flow_id, other_content_t, inputor, input_name, input_time) values ('" + belong_client_flow_id + "','" + belong_client_name + "','field_address','" + field_address + "','" + user_username + "','" + SqlEscape(user_name) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');insert into crm_client_other_inf (belong_client_flow_id, belong_client_name, other_flow_id, other_content_t, inputor, input_name, input_time) values ('" + belong_client_flow_id + "','" + belong_client_name + "','field_remark','" + field_remark + "','" + user_username + "','" + SqlEscape(user_name) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');insert into crm_client_other_inf (belong_client_flow_id, belong_client_name, other_flow_id, other_content_n, inputor, input_name, input_time) values ('" + belong_client_flow_id + "','" + belong_client_name + "','field_free_days','" + field_free_days + "','" + user_username + "','" + SqlEscape(user_name) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');";
		// A date is inserted only when it is non-empty; the delete above still removes the old
		// row, so clearing a date leaves no row and the input shows blank next time.
		if (field_establish_time + "CS" != "CS")
		{
			strSql = strSql + "insert into crm_client_other_inf (belong_client_flow_id, belong_client_name, other_flow_id, other_content_d, inputor, input_name, input_time) values ('" + belong_client_flow_id + "','" + belong_client_name + "','field_establish_time','" + field_establish_time + "','" + user_username + "','" + SqlEscape(user_name) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');";
		}
		if (field_fee_time + "CS" != "CS")
		{
			strSql = strSql + "insert into crm_client_other_inf (belong_client_flow_id, belong_client_name, other_flow_id, other_content_d, inputor, input_name, input_time) values ('" + belong_client_flow_id + "','" + belong_client_name + "','field_fee_time','" + field_fee_time + "','" + user_username + "','" + SqlEscape(user_name) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');";
		}
			// With XACT_ABORT on, a runtime error in any statement rolls back the whole
			// transaction, so the delete cannot persist without its inserts.
			int ir = cDbConn.ExecSQL("set xact_abort on;begin tran;" + sSql + strSql + "commit tran;");
			// The code treats a return of 0 from ExecSQL as success; only then does it write the
			// log row and redirect.
			if (ir == 0)
			{
				/////记录操作日志
				//////////// 获取ip地址 Start
				string ip;
				// X-Forwarded-For is used only when a Via header is also present; otherwise the
				// direct peer address is logged.
				if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
				{
					ip = Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
				}
				else
				{
					ip = Request.ServerVariables["REMOTE_ADDR"].ToString();
				}
				//////////// 获取ip地址 End	
				strSql = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + contact_code + "','" + user_username + "','" + SqlEscape(user_dept) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlEscape(ip) + "','" + SqlEscape(user_name) + "编辑场地信息：" + contact_code + "')";
				cDbConn.ExecSQL(strSql);
				// Redirects with the same client_id, so the reloaded page shows the values just
				// saved.
				htm_end.GetAlertUrl("场地信息编辑成功！", "client_info_edit_field.aspx?client_id=" + client_id);
			}
		}//if (haveError == 0)//没有错误则修改
	}
	
	//作废场地信息处理
	private void delete_info()
	{
		// Marks a row by the posted contact_code and logs the change, using the same success test
		// and IP rule as edit_info.
		int haveError = 0;
		string contact_flow_id = SqlEscape(Request.Form["contact_code"]);
		string belong_client_flow_id = Request.Form["belong_client_flow_id"];
		string client_id = Request.Form["cid"];
		HtmEnd htm_end = new HtmEnd();
		
		if (contact_flow_id + "CS" == "CS")
		{
			//编号为空
			haveError = 1;
			//编号不存在
			htm_end.GetAlert("股东：“" + contact_flow_id + "”不存在或参数传入错误！请重新修改。");
		}
		
		
		if (haveError == 0)
		{
			string strSql ;

			// The client part of the filter uses the database flow id set by searchOrders, not the
			// posted hidden value.
			strSql = "update crm_client_other_inf set contact_status=0 where contact_flow_id='" + contact_flow_id + "' and belong_client_flow_id='" + SqlEscape(this.belong_client_flow_id.Value) + "'";
			DbConn cDbConn=new DbConn();
			int ir=cDbConn.ExecSQL(strSql);

			// The success branch, the log row and the redirect run only when ExecSQL returns 0.
			if (ir == 0)
			{
				/////记录操作日志
				//////////// 获取ip地址 Start
				string ip;
				if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
				{
					ip = Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
				}
				else
				{
					ip = Request.ServerVariables["REMOTE_ADDR"].ToString();
				}
				//////////// 获取ip地址 End	
				strSql = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + contact_flow_id + "','" + user_username + "','" + SqlEscape(user_dept) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlEscape(ip) + "','" + SqlEscape(user_name) + "作废股东：" + contact_flow_id + "')";
				cDbConn.ExecSQL(strSql);
				htm_end.GetAlertUrl("作废场地信息成功！", "client_info_edit_field.aspx?client_id=" + client_id);
			}
		}//if (haveError == 0)有没错误
	}
	// 查询，并在FORM里显示
	private void searchOrders(string client_id)
	{
		// Resolves client_id to the flow id and company name, then runs one query per attribute
		// and copies the first row's value into the matching input.
		string client_code = "";
		string client_name = "";
		HtmEnd htm_end = new HtmEnd();
		if (client_id + "CS" == "CS")
		{
			htm_end.GetHtmEnd("场地信息ID参数传入错误！");
		}
		
	DbConn cDbConn=new DbConn();
		//根据客户ID查询表
		string strSql = "select c_flow_id,cCompany from CRM_client where cid='" + client_id + "'";
		DataSet objDataSet=cDbConn.GetDataSet(strSql,"client_codeTable");
		DataTable objDataTable = objDataSet.Tables["client_codeTable"];

		// A missing client leaves client_code empty, which the check below reports.
		if (objDataTable != null && objDataTable.Rows.Count > 0)
		{
			client_code = objDataTable.Rows[0]["c_flow_id"].ToString();
			client_name = objDataTable.Rows[0]["cCompany"].ToString();
		}
		if (client_code + "CS" == "CS")
		{
			
			htm_end.GetHtmEnd("无该客户信息！");
		}
		// These hidden values are what edit_info and delete_info later read as the client's flow
		// id and name.
		belong_client_flow_id.Value = client_code;
		belong_client_name.Value = client_name;
		
		// Each attribute reads the column it was written to: text in other_content_t, dates in
		// other_content_d, free days in other_content_n.
		string sSql = "select other_content_t from crm_client_other_inf where belong_client_flow_id='" + client_code + "' and other_flow_id='field_area'";
		DataSet tDataSet=cDbConn.GetDataSet(sSql,"field_areaTable");
		DataTable tDataTable = tDataSet.Tables["field_areaTable"];
		if (tDataTable != null && tDataTable.Rows.Count > 0)
		{
			field_area.Value = tDataTable.Rows[0]["other_content_t"].ToString();
		}
		
		string sSql2 = "select other_content_t from crm_client_other_inf where belong_client_flow_id='" + client_code + "' and other_flow_id='field_office'";
		DataSet rDataSet=cDbConn.GetDataSet(sSql2,"field_officeTable");
		DataTable rDataTable = rDataSet.Tables["field_officeTable"];
		if (rDataTable != null && rDataTable.Rows.Count > 0)
		{
			field_office.Value = rDataTable.Rows[0]["other_content_t"].ToString();
		}
		
		
		string sSql4 = "select other_content_d from crm_client_other_inf where belong_client_flow_id='" + client_code + "' and other_flow_id='field_establish_time'";
		DataSet yDataSet=cDbConn.GetDataSet(sSql4,"field_establish_timeTable");
		DataTable yDataTable = yDataSet.Tables["field_establish_timeTable"];
		if (yDataTable != null && yDataTable.Rows.Count > 0)
		{
			field_establish_time.Value = yDataTable.Rows[0]["other_content_d"].ToString();
		}
		
		
		string sSqlq = "select other_content_n from crm_client_other_inf where belong_client_flow_id='" + client_code + "' and other_flow_id='field_free_days'";
		DataSet qDataSet=cDbConn.GetDataSet(sSqlq,"field_free_daysTable");
		DataTable qDataTable = qDataSet.Tables["field_free_daysTable"];
		if (qDataTable != null && qDataTable.Rows.Count > 0)
		{
			field_free_days.Value = qDataTable.Rows[0]["other_content_n"].ToString();
		}
		
		string sSqlw = "select other_content_d from crm_client_other_inf where belong_client_flow_id='" + client_code + "' and other_flow_id='field_fee_time'";
		DataSet wDataSet=cDbConn.GetDataSet(sSqlw,"field_fee_timeTable");
		DataTable wDataTable = wDataSet.Tables["field_fee_timeTable"];
		if (wDataTable != null && wDataTable.Rows.Count > 0)
		{
			field_fee_time.Value = wDataTable.Rows[0]["other_content_d"].ToString();
		}
		
		string sSqle = "select other_content_t from crm_client_other_inf where belong_client_flow_id='" + client_code + "' and other_flow_id='field_address'";
		DataSet eDataSet=cDbConn.GetDataSet(sSqle,"field_addressTable");
		DataTable eDataTable = eDataSet.Tables["field_addressTable"];
		if (eDataTable != null && eDataTable.Rows.Count > 0)
		{
			field_address.Value = eDataTable.Rows[0]["other_content_t"].ToString();
		}
		
		string sSqlr = "select other_content_t from crm_client_other_inf where belong_client_flow_id='" + client_code + "' and other_flow_id='field_remark'";
		DataSet rsDataSet=cDbConn.GetDataSet(sSqlr,"field_remarkTable");
		DataTable rsDataTable = rsDataSet.Tables["field_remarkTable"];
		if (rsDataTable != null && rsDataTable.Rows.Count > 0)
		{
			field_remark.Value = rsDataTable.Rows[0]["other_content_t"].ToString();
		}
		
	}

	//获取用户名字
	private void get_user_info(string username)
	{
		// Reads the first matching row; if no row is found, user_name and user_dept stay empty and
		// both position codes keep the fixed default.
		string strSql = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + username + "'";
		DbConn cDbConn=new DbConn();
		DataSet objDataSet=cDbConn.GetDataSet(strSql,"menuTable");
		DataTable objDataTable = objDataSet.Tables["menuTable"];

		if (objDataTable != null && objDataTable.Rows.Count > 0)
		{
			user_name = objDataTable.Rows[0]["name"].ToString();
			user_dept = objDataTable.Rows[0]["userdept"].ToString();
			user_position_all_code = objDataTable.Rows[0]["position_all_code"].ToString();
			user_assist_position_all_code = objDataTable.Rows[0]["assist_position_all_code"].ToString();
			// A row with an empty code also falls back to the default, for the reason given on the
			// field declarations.
			if (user_assist_position_all_code + "CS" == "CS")
			{
				user_assist_position_all_code = "jalnevik2015";
			}
			if (user_position_all_code + "CS" == "CS")
			{
				user_position_all_code = "jalnevik2015";
			}

		}
	}
	
	/// <summary>
	/// Returns the company name for a flow id, or an empty string when no row matches.
	/// </summary>
	private string get_belong_client_name(string client_code)
	{
		string strGetclientName = "";
		string strSql = "select cCompany from CRM_client where c_flow_id='" + client_code + "'";
		DbConn cDbConn=new DbConn();
		DataSet objDataSet=cDbConn.GetDataSet(strSql,"menuTable");
		DataTable objDataTable = objDataSet.Tables["menuTable"];

		if (objDataTable != null && objDataTable.Rows.Count > 0)
		{
			strGetclientName = objDataTable.Rows[0]["cCompany"].ToString();
		}
		return strGetclientName;
	}
	
	/// <summary>
	/// Acts only on data rows, Item and AlternatingItem, skipping header, footer and separator
	/// rows.
	/// </summary>
	protected void Repeater1_ItemDataBound(Object sender, RepeaterItemEventArgs e)
	{
		//绑定数据 
		if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
		{
			e.Item.FindControl("show_inputor_td");
		}
	}
	/// <summary>
	/// Left("abcdef", 3) returns "abc"; a length greater than the string's length makes Substring
	/// throw ArgumentOutOfRangeException.
	/// </summary>
	private string Left(string param,int length)
	{
		//left方法其实是使用了string的SubString方法来从0开始截取string
	   string result=param.Substring(0,length);
	   return result;
	}
	//右截取方法Right，主要依靠length来截取length个字符
	private string Right(string param,int length)
	{
		//right方法也是使用了string的SubString方法，但是起点变成了param.Length-length
	   string result=param.Substring(param.Length-length,length);
	   // Right("abcdef", 2) starts at 6 - 2 = 4 and returns "ef"; a length greater than
	   // param.Length gives a negative start, and Substring throws.
	   return result;
	}

	/// <summary>
	/// Doubles each single quote so the value can sit inside a quoted SQL literal, so it's becomes
	/// it''s; null is returned unchanged.
	/// </summary>
	private static string SqlEscape(string value)
	{
		return value == null ? null : value.Replace("'", "''");
	}
}
