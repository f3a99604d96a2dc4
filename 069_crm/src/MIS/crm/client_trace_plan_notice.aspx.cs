/*
 * Lists visit plans from CRM_recordsPlan, joined to CRM_client, filtered by posted form fields,
 * paged through AspNetPager1 and bound to Repeater1. Page_Load reads two permission values, builds
 * the header and style fragments, and then runs searchOrders on every request; a pager page change
 * runs it again with the current form values. The permission value popedom101724 also decides
 * whether rows are limited to the current user's plans. The helper methods below format cells
 * during binding.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Net.Mail;

public partial class MIS_crm_client_trace_plan_notice : System.Web.UI.Page
{
   protected int popedom101731; 
   protected int popedom101724;
   
   /// <summary>
   /// Current user name comes from a cookie and is an empty string when the cookie is absent.
   /// </summary>
   protected string user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] != null ? System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value : "";
   protected string index_top_content = "";
   protected string search_term_up_content = "";
   protected string search_term_down_content = "";
   protected string search_result_up_content = "";
   protected string search_result_down_content = "";
      
   protected void Page_Load(object sender, System.EventArgs e)
   {
    
    UserPopedomNameSpace.UserPopedom UserPopedom= new UserPopedomNameSpace.UserPopedom(); 
	popedom101731=UserPopedom.Get_userpopedom("19.101731"); 
	popedom101724=UserPopedom.Get_userpopedom("19.101724");
	
    HtmEndNameSpace.HtmEnd HtmEnd= new HtmEndNameSpace.HtmEnd(); 
	// Access is refused only when neither permission value is at least 1; either one alone lets
	// the page build.
	if(popedom101731<1 && popedom101724<1)
    {
      HtmEnd.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！19.101731拜访计划提");
    }
	  BackGroundNameSpace.BackGround BackGround=new BackGroundNameSpace.BackGround(); //实例化后台背景部分类
      index_top_content=BackGround.Index_top("添加拜访计划","当前位置：CRM->&nbsp;拜访管理","8769","",""); //获取页面头部信息
	  
	  search_term_up_content=BackGround.Search_term_up("查询条件"); //获取查询条件上部样式
	  search_term_down_content=BackGround.Search_term_down(); //获取查询条件下部样式
	
	  string sql="";
	  
	  search_result_up_content=BackGround.Search_result_up("查询结果",sql); //获取查询结果上部样式
	  search_result_down_content=BackGround.Search_result_down(); //获取查询结果下部样式
	
	  if(!IsPostBack)
	  {
	  // On the first request the done-status filter starts at "0", so the initial list shows plans
	  // not yet done.
	  rDone.Value="0";
	  }
	  searchOrders(); //查询

  }
  
  //查询
  private void searchOrders()
  {

    FilterWordNameSpace.FilterWord FilterWord = new FilterWordNameSpace.FilterWord();
	string client_flow_id = FilterWord.GetFilterWord(Request.Form["client_flow_id"]);
	string client_name = FilterWord.GetFilterWord(Request.Form["client_name"]);
	string rUser = FilterWord.GetFilterWord(Request.Form["rUser"]);
	// A first request has no posted rDone, so it is forced to "0" to match the hidden field set in
	// Page_Load.
	string rDone = Request.Form["rDone"]; 
	if(!IsPostBack)
	  {
	  rDone="0";
	  }
	string rDate_start = Request.Form["rDate_start"];
	string rDate_end = Request.Form["rDate_end"];
	
	// Appending "CS" and comparing with "CS" is true only for a non-null, non-empty value, because
	// a null string concatenates as empty.
	if(rDate_end+"CS"!="CS")
	{
	DateTime fromDate;
    DateTime toDate;

    //将用户输入的日期转化为时间
    fromDate = Convert.ToDateTime(rDate_end);
    // The end date is moved one day forward and compared with a strict < below, so day D becomes
    // rDate < D+1 and includes every time on day D.
    toDate = fromDate.AddDays(1);

    rDate_end = toDate.ToString("yyyy-MM-dd");
	}
	
	// Convert.ToInt32 turns an absent field into 0, which falls to the default of 30 rows;
	// non-numeric text throws a FormatException.
	int show_row=Convert.ToInt32(Request.Form["show_row"]); 
	if(show_row+"CS"=="CS" || show_row<1)
	   {
	   show_row=30;
	   }
		 
	
  
    //搜索开始*****************************************************
    string sqlTxt="SELECT CRM_client.c_own_id,CRM_client.client_protect_status, CRM_client.cUsername, CRM_recordsPlan.rId,CRM_recordsPlan.client_flow_id, CRM_recordsPlan.client_name, CRM_recordsPlan.contact_flow_id_list, CRM_recordsPlan.contact_name_list, CRM_recordsPlan.rUsername, CRM_recordsPlan.rUser, CRM_recordsPlan.rDate, CRM_recordsPlan.rKind, CRM_recordsPlan.rType, CRM_recordsPlan.rContent, CRM_recordsPlan.rDay, CRM_recordsPlan.rDone, CRM_recordsPlan.input_time, CRM_recordsPlan.inputor, CRM_recordsPlan.inputor_name FROM CRM_client RIGHT OUTER JOIN CRM_recordsPlan ON CRM_client.c_flow_id = CRM_recordsPlan.client_flow_id";
    string strTxt="";
	if(client_flow_id+"CS"!="CS"){strTxt=strTxt+" and (CRM_recordsPlan.client_flow_id like '%"+client_flow_id+"%' or CRM_client.c_own_id like '%"+client_flow_id+"%')";}
    if(client_name+"CS"!="CS"){strTxt=strTxt+" and (CRM_recordsPlan.client_name like '%"+client_name+"%')";}
    if(rUser+"CS"!="CS"){strTxt=strTxt+" and (CRM_recordsPlan.rUser like '%"+rUser+"%')";}
    if(rDone+"CS"!="CS")
    {
      strTxt=strTxt+" and (rDone = '"+rDone.Replace("'","''")+"')";
    }
    if(rDate_start+"CS"!="CS")
    { 
      strTxt=strTxt+" and (CRM_recordsPlan.rDate>='"+rDate_start.Replace("'","''")+"')";
    }	
    if(rDate_end+"CS"!="CS")
    {
      strTxt=strTxt+" and (CRM_recordsPlan.rDate<'"+rDate_end+"')";
    }
    // 只有CRM管理员 和 生效的 与 本人的拜访计划
    if(popedom101724<1)
	{
	  string safe_username=(user_username+"").Replace("'","''");
	  strTxt=strTxt+" and (CRM_client.client_protect_status='0' or CRM_client.cUsername='"+safe_username+"' or CRM_recordsPlan.rUsername='"+safe_username+"')";
	}	
	
    if(strTxt+"CS"!="CS")
    {
      // Every clause starts with " and", so dropping the first four characters leaves a valid
      // condition after "where".
      sqlTxt=sqlTxt+" where "+Right(strTxt,(strTxt.Length-4));
    }
	sqlTxt=sqlTxt+" order by CRM_recordsPlan.rDate asc";
    //搜索结束*****************************************************
	
    
    //******************页面执行代码开始***********************
    DbConnNameSpace.DbConn DbConn=new DbConnNameSpace.DbConn();

    DataSet menu_ds=DbConn.GetDataSet(sqlTxt,"menuTable");
    DataTable menu_dt=menu_ds.Tables["menuTable"];
    // The full query is run once only to count rows for the pager's total.
    AspNetPager1.RecordCount = menu_dt.Rows.Count;
   
    AspNetPager1.AlwaysShow=true;
    AspNetPager1.PageSize=show_row;
    // The offset is PageSize*(CurrentPageIndex-1); for example, page 3 with 30 rows per page
    // starts at row 60.
    DataSet ds = DbConn.GetDataSetPage(sqlTxt,AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex-1),AspNetPager1.PageSize,"pageTable");
    Repeater1.DataSource = ds.Tables["pageTable"];
    
    Repeater1.DataBind();
   
    AspNetPager1.CustomInfoHTML="当前第{0}/{1}页 共{2}条记录 每页{3}条";

	 // The placeholders are filled in order with current page, page count, record count and page
	 // size.
	 AspNetPager1.CustomInfoHTML=String.Format(AspNetPager1.CustomInfoHTML,AspNetPager1.CurrentPageIndex,AspNetPager1.PageCount,AspNetPager1.RecordCount,AspNetPager1.PageSize);
	 //******************页面执行代码结束***********************
  }
  
  protected void AspNetPager1_PageChanged(object sender,EventArgs e)
  {
    searchOrders(); //查询
  }
  
  //border_CSS函数用于自定义表格边框合并功能的切换
  protected string border_CSS(int top_w,int bottom_w,int left_w,int right_w)
  {
    string border_CSS_Txt="";
	// Builds an inline style with the given pixel widths; for example, (1,0,1,0) gives only left
	// and top borders.
	border_CSS_Txt="border-top:"+top_w+"px solid #999999;border-bottom:"+bottom_w+"px solid #999999;border-left:"+left_w+"px solid #999999;border-right:"+right_w+"px solid #999999;";
	return border_CSS_Txt;
  }
  
  //获取字符串左右字符替代站位
  public static string Left(string param, int length)
   { 
    // Substring throws if length exceeds the string length.
    string result = param.Substring(0, length);
    return result;
   }
  public static string Right(string param, int length)
   {  
    //start at the index based on the lenght of the sting minus
    string result = param.Substring(param.Length - length, length);
    return result;
   } 

   //获取格式化日期字符串
   protected string GetDateFormatDay(string info_time)
   {
     if(info_time+"CS"!="CS")
	 {
	   DateFormatNameSpace.DateFormat DateFormat=new DateFormatNameSpace.DateFormat();
	   info_time=DateFormat.GetDateFormat(info_time);
	 }
	 else
	 {
	   // A missing date is shown as a dash.
	   info_time="—";
	 }
	return info_time;
   }
   
   //获取剩余天数
   protected string GetLeftDay(string info_time,string rdone)
   {
	  string LeftDayTxt="";
	  int left_day=0;
	  // Days left are computed only for a present date on a plan whose done flag is exactly "0";
	  // all other rows show 0.
	  if(info_time+"CS"!="CS" && rdone+"CS"=="0CS")
		{
		  DateTime d1 = System.DateTime.Now;
		  DateTime d2 = Convert.ToDateTime(info_time);
		  // Convert.ToInt32 rounds the fractional day count to the nearest whole number, so 1.6
		  // days shows as 2.
		  left_day=Convert.ToInt32((d2-d1).TotalDays);
		}  
	  else
	    {
		  left_day=0;
		}
	// Undone plans that are due today or overdue show their count in bold red.
	if(left_day<=0 && rdone+"CS"=="0CS") 
	{
	  LeftDayTxt="<font color=red><b>"+left_day+"</b></font>";
	}
    else
	  {
	    LeftDayTxt=left_day.ToString();
	  }
	return LeftDayTxt;
   }
   
   //获取HTML格式内容
   protected string GetHtml(string info_ntext)
   {
     string info_ntext1="";
	 HtmlToNtextNameSpace.HtmlToNtext HtmlToNtext=new HtmlToNtextNameSpace.HtmlToNtext();
	 // The stored text is passed to HtmlToNtext for display.
	 info_ntext1=HtmlToNtext.GetHtml(info_ntext);
	 return info_ntext1;
   }
}
