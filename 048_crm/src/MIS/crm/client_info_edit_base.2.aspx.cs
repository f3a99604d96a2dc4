/*
 * Builds the server side of a client edit form and leaves most of its result as HTML option lists
 * and JavaScript statements in public string fields. Page_Load first calls getFieldValue for cid,
 * code, cCompany and the class, special and duty types, then calls write_weixin_data and
 * write_client_amount. It then branches on p_type: "MODIFY" loads one crm_client_info row and
 * turns its stored codes into locked selects with the stored code selected, while any other type
 * reads the highest id of each lookup table as the preselected default. The branch fills
 * javascript_text, javascript_auto, replace_default_control and add_need_input_info, and writes
 * some values straight into server controls such as registration_no. get_client_py walks the
 * crm_client_py superior chain, and the small helpers at the end escape text or replace null
 * before it goes into script.
 */
using System;
using System.Data;
public partial class MIS_crm_client_info_edit_base : System.Web.UI.Page
{	//按钮菜单
	/// <summary>
	/// Holds every posted form value whose key starts with page_content, joined in key order; stays
	/// empty when no such key is posted.
	/// </summary>
	public string page_content="";
	public string main_table_display="display:none";								//表体隐藏
	/// <summary>
	/// Collects JavaScript statements; both branches of Page_Load append with +=, so statements sit
	/// in the string in the order the branches add them.
	/// </summary>
	public string javascript_text="";												//表体JS
	public string javascript_submit="";									
	/// <summary>
	/// In both modes this receives the script that sets, defaults or disables the cType rating
	/// control.
	/// </summary>
	public string javascript_auto="";												//自动执行JS
	public string weixin_td_content="";												//微信验证译文
	/// <summary>
	/// Filled by the custom field loop with one try/catch statement per field, each ending in CRLF.
	/// </summary>
	public string JS_load_custum_filed_value="";									//替换自定义字段值
	/// <summary>
	/// Set to one of two javascript: statements, chosen by p_type, that add or remove the Need
	/// attribute on c_own_id.
	/// </summary>
	public string add_need_input_info="";											//加入必录信息
	/// <summary>
	/// Holds innerHTML replacements for client_source_td and, when p_cidentity is "4", for cType_td
	/// as well.
	/// </summary>
	public string replace_default_control="";										//替换默认控件
	public string repeat_data_soruce_filed="";										//循环数据源字段
	/// <summary>
	/// Stays empty unless the built client property list has option 4 selected, in which case it
	/// holds one blank row spanning eight columns.
	/// </summary>
	public string table_info="";													//对接信息显示隐藏
	//成员变量
	public string p_cid="";
	public string p_code="";
	public string p_class_label="";
	public string p_special_type="";
	public string p_duty_type="";
	//POST提交变量
	public string s_session_id="";
	/// <summary>
	/// These s_ values are not read from the request in Page_Load; apart from s_company_id, each is
	/// reset to an empty string on every load.
	/// </summary>
	public string s_user_name="";
	public string s_company_id="";
	public string s_year="";
	public string s_month="";
	public string s_day="";
	public string s_guid="";
	public string s_user_id="";
	public string s_superior="";
	public string s_link_guid="";
	public string s_link_tag="";
	//业务参数变量
	public string valid_days="";
	//数据表参数
	public string t_data_table="";				//代替基础档案表名
	public string t_condition_str="";			//代替条件语句
	//局部变量
	org.io.IO io = new org.io.IO(null,null);
	/// <summary>
	/// Runs on each request. It sets the page fields in a fixed order: request values, the two
	/// write calls, the Need rule for c_own_id, then one of two branches. Only p_type "MODIFY"
	/// loads an existing client; every other value, "NEW" included, takes the add branch with
	/// lookup defaults. In the modify branch the failure transfer is the only early exit.
	/// </summary>
	public void Page_Load(object sender, EventArgs e){
		//主体处理
		Response.Cache.SetNoServerCaching();
		//传入单据裸数据
		p_cid = io.getFieldValue(Request,"cid",true);
		// Walks the posted keys in the order they arrive, so page_content0 followed by
		// page_content1 are appended in that order; a key posted more than once yields its values
		// joined by commas, as Request.Form does.
		for(int i=0;i<Request.Form.AllKeys.Length;i++){
			string key=Request.Form.AllKeys[i];
			// Keys shorter than twelve characters are skipped first, because Substring(0,12) on
			// them would throw ArgumentOutOfRangeException.
			if(key.Length>=12){
				if((key.Substring(0,12)).Equals("page_content")){
					// Appends with +=, so the field keeps growing across all matching keys rather
					// than holding only the last one.
					page_content+=Request.Form[key];
				}
			}
		}
		s_company_id = io.getFieldValue(Request,"cCompany",true);
		p_cid = io.getFieldValue(Request,"cid",true);
		p_code = io.getFieldValue(Request,"code",true);
		s_company_id = io.getFieldValue(Request,"cCompany",true);
		p_class_label = io.getFieldValue(Request,"class_label",true);
		p_special_type = io.getFieldValue(Request,"special_type",true);
		p_duty_type = io.getFieldValue(Request,"duty_type",true);
		// The session-like values are not taken from the request here; each is cleared to an empty
		// string, and cCompany is read again below.
		s_user_name = "";
		s_company_id = io.getFieldValue(Request,"cCompany",true);
		s_year = "";
		s_month = "";
		s_day = "";
		s_guid = "";
		s_user_id = "";
		s_superior = "";
		s_link_guid="";
		s_link_tag="";
		//主动更新客户
		write_weixin_data(s_company_id);
		//写入金额信息
		write_client_amount(p_cid);
		//修改部分控件为必录状态
		if("NEW".Equals(p_type)){
			// Need="1" makes c_own_id required only when p_type is "NEW"; every other type removes
			// the attribute, so editing an existing client does not require it.
			add_need_input_info="javascript:document.form1.c_own_id.setAttribute(\"Need\",\"1\");";
		}else{
			add_need_input_info="javascript:document.form1.c_own_id.removeAttribute(\"Need\");";
		} 
		//表体数据显示格式控制
		DataSet ds_client;
		// Modify branch: reads one client with industry, area and city names from left joins, so a
		// missing lookup row gives an empty name instead of dropping the client. The cid is placed
		// in the SQL with each single quote doubled.
		if(p_type.Equals("MODIFY")){//修改模式
			//查询客户信息
			ds_client=query(" select "+
							"  crm_client_info.cCompany,"+
							"  crm_client_info.cType,"+
							"  crm_client_info.cUser,"+
							"  crm_client_info.cInfo,"+
							"  crm_client_info.cTel,"+
							"  crm_client_info.cFax,"+
							"  crm_client_info.cHomepage,"+
							"  crm_client_info.cEmail,"+
							"  crm_client_info.cAddress,"+
							"  crm_client_info.cCreateTime,"+
							"  crm_client_info.cid,"+
							"  crm_client_info.c_flow_id,"+
							"  crm_client_info.c_own_id,"+                         
							"  crm_client_info.client_property,"+                  
							"  crm_client_info.industry_innerid,"+                 
							"  crm_client_info.client_status,"+                    
							"  crm_client_info.client_size,"+                      
							"  crm_client_info.client_group,"+                     
							"  crm_client_info.cUsername,"+                        
							"  crm_client_info.client_protect_status,"+            
							"  crm_client_info.client_source,"+                    
							"  crm_client_info.client_post,"+                      
							"  crm_client_info.area_innerid,"+                     
							"  crm_client_info.city_innerid,"+                     
							"  crm_client_info.client_operation,"+                 
							"  crm_client_info.client_finances,"+                  
							"  crm_client_info.registration_no,"+                  
							"  crm_client_info.registration_capital,"+             
							"  crm_client_info.registration_address,"+             
							"  crm_client_info.registration_time,"+                
							"  crm_client_info.registration_term,"+                
							"  crm_client_info.registration_authority,"+           
							"  crm_client_info.registration_scope,"+             
							"  crm_client_info.custom_field_0,"+                   
							"  crm_client_info.custom_field_1,"+                   
							"  crm_client_info.custom_field_2,"+                   
							"  crm_client_info.custom_field_3,"+                   
							"  crm_client_info.custom_field_4,"+                   
							"  crm_client_info.custom_field_5,"+                   
							"  crm_client_info.custom_field_6,"+                   
							"  crm_client_info.custom_field_7,"+                   
							"  crm_client_info.custom_field_8,"+                   
							"  crm_client_info.custom_field_9,"+              
							"  industry.industry_name industry_innerid_name ,"+
							"  area.area_name area_innerid_name ,"+
							"  city.city_name city_innerid_name "+
							" from crm_client_info "+
							" left join crm_industry industry on crm_client_info.industry_innerid=industry.industry_id "+
							" left join crm_area area on crm_client_info.area_innerid=area.area_id "+
							" left join crm_city city on crm_client_info.city_innerid=city.city_id "+
							" where  cid = '"+(p_cid??"").Replace("'","''")+"'");
			// A null result from query sends the request to the shared failure page with a UTF-8
			// URL-encoded message; return keeps the code below from reading a null DataSet.
			if(null==ds_client){
				Server.Transfer("../function/showmessagefailed.aspx?information="
					+ System.Web.HttpUtility.UrlEncode("客户有误!",System.Text.Encoding.UTF8) + "", true);
				return;		
			}
			//客户等级控制
			javascript_auto+="if(document.form1.cType.getAttribute(\"innerValue\")!=null){"+
							"	document.form1.cType.value=document.form1.cType.getAttribute(\"innerValue\");"+
							"}else{"+
							"	document.form1.cType.value=\"A\";"+		//默认评级 A
							"	document.form1.cType. disabled=\"disabled\";"+ 
							"	document.form1.cType.style.backgroundColor=\"#E0EEEE\";"+ 
							"} \r\n";
		    //显示客户基本信息
		    string s_client_property	= Convert.ToString(ds_client.Tables[0].Rows[0]["client_property"]);
		    // Every column comes from the first row as a string; Convert.ToString turns DBNull
		    // into an empty string, so an empty column reaches the switches below as "".
		    string s_industry_name		= Convert.ToString(ds_client.Tables[0].Rows[0]["industry_innerid_name"]);
		    string s_client_status		= Convert.ToString(ds_client.Tables[0].Rows[0]["client_status"]);
		    string s_cType				= Convert.ToString(ds_client.Tables[0].Rows[0]["cType"]);
		    string s_client_group		= Convert.ToString(ds_client.Tables[0].Rows[0]["client_group"]);
		    string s_cUser				= Convert.ToString(ds_client.Tables[0].Rows[0]["cUser"]);
		    string s_cUsername			= Convert.ToString(ds_client.Tables[0].Rows[0]["cUsername"]); 
		    string s_client_protect_status	= Convert.ToString(ds_client.Tables[0].Rows[0]["client_protect_status"]);
		    string s_client_source		= Convert.ToString(ds_client.Tables[0].Rows[0]["client_source"]);
		    string s_cTel				= Convert.ToString(ds_client.Tables[0].Rows[0]["cTel"]);
		    string s_cFax				= Convert.ToString(ds_client.Tables[0].Rows[0]["cFax"]);
		    string s_client_post		= Convert.ToString(ds_client.Tables[0].Rows[0]["client_post"]);
		    string s_cHomepage			= Convert.ToString(ds_client.Tables[0].Rows[0]["cHomepage"]);
		    string s_cEmail				= Convert.ToString(ds_client.Tables[0].Rows[0]["cEmail"]); 
		    string s_area_innerid_name	= Convert.ToString(ds_client.Tables[0].Rows[0]["area_innerid_name"]);
		    string s_city_innerid_name	= Convert.ToString(ds_client.Tables[0].Rows[0]["city_innerid_name"]);
		    string s_client_operation	= Convert.ToString(ds_client.Tables[0].Rows[0]["client_operation"]);
		    string s_client_finances	= Convert.ToString(ds_client.Tables[0].Rows[0]["client_finances"]);
		    string s_cAddress			= Convert.ToString(ds_client.Tables[0].Rows[0]["cAddress"]);
		    string s_registration_no	= Convert.ToString(ds_client.Tables[0].Rows[0]["registration_no"]); 
		    string s_registration_capital	= Convert.ToString(ds_client.Tables[0].Rows[0]["registration_capital"]);
		    string s_registration_address	= Convert.ToString(ds_client.Tables[0].Rows[0]["registration_address"]);
		    string s_registration_time	= Convert.ToString(ds_client.Tables[0].Rows[0]["registration_time"]);
		    string s_registration_term	= Convert.ToString(ds_client.Tables[0].Rows[0]["registration_term"]);
		    string s_registration_authority	= Convert.ToString(ds_client.Tables[0].Rows[0]["registration_authority"]);
		    string s_registration_scope	= Convert.ToString(ds_client.Tables[0].Rows[0]["registration_scope"]); 
		    string s_cInfo				= Convert.ToString(ds_client.Tables[0].Rows[0]["cInfo"]);
		    // Each switch swaps the stored code for a full option list with that code marked
		    // selected; for example client_property "2" becomes five options with 国企 selected. A
		    // value that matches no case, empty included, is left as the raw stored text and later
		    // placed inside the select unchanged.
		    switch(s_client_property){
				case "0"  :
					s_client_property = "<option value=\"0\" selected>民营"+
										"<option value=\"1\">个体"+
										"<option value=\"2\">国企"+
										"<option value=\"3\">外资"+
										"<option value=\"4\">其它";
					break;
				case "1" :   
					s_client_property = "<option value=\"0\" >民营"+
										"<option value=\"1\" selected>个体"+
										"<option value=\"2\">国企"+
										"<option value=\"3\">外资"+
										"<option value=\"4\">其它";
					break;
				case "2" :  
					s_client_property = "<option value=\"0\" >民营"+
										"<option value=\"1\" >个体"+
										"<option value=\"2\" selected>国企"+
										"<option value=\"3\">外资"+
										"<option value=\"4\">其它";
					break;
				case "3" :   
					s_client_property = "<option value=\"0\" >民营"+
										"<option value=\"1\" >个体"+
										"<option value=\"2\" >国企"+
										"<option value=\"3\" selected>外资"+
										"<option value=\"4\">其它";
					break;      
				case "4" :   
					s_client_property = "<option value=\"0\" >民营"+
										"<option value=\"1\" >个体"+
										"<option value=\"2\" >国企"+
										"<option value=\"3\" >外资"+
										"<option value=\"4\" selected>其它";
					break;  
				}
			// Status codes 1, 2, 3, 6, 4, 5 and 0 sit under disabled grey headings whose value is
			// empty, so a heading cannot be picked; the cases differ only in which option carries
			// selected.
			switch(s_client_status){
				case "0" :
					s_client_status = "<option value=\"\">请选择"+
									  "<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==潜在客户=="+
									  "<option value=\"1\">&nbsp&nbsp跟进中：暂不明了"+
									  "<option value=\"2\">&nbsp&nbsp跟进中：有意向"+
									  "<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==合作客户=="+
									  "<option value=\"3\">&nbsp&nbsp合作中客户"+
									  "<option value=\"6\">&nbsp&nbsp曾合作客户"+
									  "<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==放弃客户=="+
									  "<option value=\"4\">&nbsp&nbsp无意向：未用竞品"+
									  "<option value=\"5\">&nbsp&nbsp无意向：已用竞品"+
									  "<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==作废=="+
									  "<option value=\"0\" selected>&nbsp&nbsp作废";
					break;
					
				// Code "1" selects 跟进中：暂不明了; the first 请选择 option is never selected by any case.
				case "1" :  
					s_client_status = "<option value=\"\">请选择"+
									"<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==潜在客户=="+
									"<option value=\"1\" selected>&nbsp&nbsp跟进中：暂不明了"+
									"<option value=\"2\">&nbsp&nbsp跟进中：有意向"+
									"<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==合作客户=="+
									"<option value=\"3\">&nbsp&nbsp合作中客户"+
									"<option value=\"6\">&nbsp&nbsp曾合作客户"+
									"<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==放弃客户=="+
									"<option value=\"4\">&nbsp&nbsp无意向：未用竞品"+
									"<option value=\"5\">&nbsp&nbsp无意向：已用竞品"+
									"<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==作废=="+
									"<option value=\"0\" >&nbsp&nbsp作废";
					break;
					
				case "2" : 
					s_client_status = "<option value=\"\">请选择"+
									"<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==潜在客户=="+
									"<option value=\"1\">&nbsp&nbsp跟进中：暂不明了"+
									"<option value=\"2\" selected>&nbsp&nbsp跟进中：有意向"+
									"<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==合作客户=="+
									"<option value=\"3\">&nbsp&nbsp合作中客户"+
									"<option value=\"6\">&nbsp&nbsp曾合作客户"+
									"<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==放弃客户=="+
									"<option value=\"4\">&nbsp&nbsp无意向：未用竞品"+
									"<option value=\"5\">&nbsp&nbsp无意向：已用竞品"+
									"<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==作废=="+
									"<option value=\"0\">&nbsp&nbsp作废";
					break;
					
				case "3" : 
					s_client_status = "<option value=\"\">请选择"+
									"<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==潜在客户=="+
									"<option value=\"1\">&nbsp&nbsp跟进中：暂不明了"+
									"<option value=\"2\">&nbsp&nbsp跟进中：有意向"+
									"<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==合作客户=="+
									"<option value=\"3\" selected>&nbsp&nbsp合作中客户"+
									"<option value=\"6\">&nbsp&nbsp曾合作客户"+
									"<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==放弃客户=="+
									"<option value=\"4\">&nbsp&nbsp无意向：未用竞品"+
									"<option value=\"5\">&nbsp&nbsp无意向：已用竞品"+
									"<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==作废=="+
									"<option value=\"0\">&nbsp&nbsp作废";
					break;
					
				case "6" : 
					s_client_status = "<option value=\"\">请选择"+
									"<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==潜在客户=="+
									"<option value=\"1\">&nbsp&nbsp跟进中：暂不明了"+
									"<option value=\"2\">&nbsp&nbsp跟进中：有意向"+
									"<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==合作客户=="+
									"<option value=\"3\">&nbsp&nbsp合作中客户"+
									"<option value=\"6\" selected>&nbsp&nbsp曾合作客户"+
									"<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==放弃客户=="+
									"<option value=\"4\">&nbsp&nbsp无意向：未用竞品"+
									"<option value=\"5\">&nbsp&nbsp无意向：已用竞品"+
									"<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==作废=="+
									"<option value=\"0\">&nbsp&nbsp作废";
					break;
					
				case "4" : 
					s_client_status = "<option value=\"\">请选择"+
									"<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==潜在客户=="+
									"<option value=\"1\">&nbsp&nbsp跟进中：暂不明了"+
									"<option value=\"2\">&nbsp&nbsp跟进中：有意向"+
									"<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==合作客户=="+
									"<option value=\"3\">&nbsp&nbsp合作中客户"+
									"<option value=\"6\">&nbsp&nbsp曾合作客户"+
									"<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==放弃客户=="+
									"<option value=\"4\" selected>&nbsp&nbsp无意向：未用竞品"+
									"<option value=\"5\">&nbsp&nbsp无意向：已用竞品"+
									"<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==作废=="+
									"<option value=\"0\">&nbsp&nbsp作废";
					break;
					
				case "5" : 
					s_client_status = "<option value=\"\">请选择"+
									"<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==潜在客户=="+
									"<option value=\"1\">&nbsp&nbsp跟进中：暂不明了"+
									"<option value=\"2\">&nbsp&nbsp跟进中：有意向"+
									"<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==合作客户=="+
									"<option value=\"3\">&nbsp&nbsp合作中客户"+
									"<option value=\"6\">&nbsp&nbsp曾合作客户"+
									"<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==放弃客户=="+
									"<option value=\"4\">&nbsp&nbsp无意向：未用竞品"+
									"<option value=\"5\" selected>&nbsp&nbsp无意向：已用竞品"+
									"<option value=\"\" style=\"background-color:#DEDEDE;\" disabled=\"disabled\">==作废=="+
									"<option value=\"0\">&nbsp&nbsp作废";
					break;
				}
		// Ratings C and D give the cType control a yellow background in addition to the width;
		// every other rating, empty included, gets only the width.
		switch(s_cType){
			case "C" :
			case "D" :
				javascript_text+="document.getElementById(\"cType\").setAttribute(\"style\",\"width:99%;background-color:#FFFFAA;\");";
				break;
			default :
				javascript_text+="document.getElementById(\"cType\").setAttribute(\"style\",\"width:99%;\");";
				break;
			}
		// The rating shrinks to one selected option. It is HTML-encoded and then
		// JavaScript-encoded because it ends up inside a double-quoted script string; for "B" the
		// result is <option value='B' selected>B</option>.
		s_cType="<option value='"+js_text(System.Web.HttpUtility.HtmlEncode(s_cType))+"' selected>"+js_text(System.Web.HttpUtility.HtmlEncode(s_cType))+"</option>";	
		// Only rating E leaves cType readonly and disabled. For any other rating the script clears
		// readonly, disabled and the grey background and makes the cell white; since the check
		// compares the built option text, the stored value must be exactly E to stay locked.
		if(!s_cType.Equals("<option value='E' selected>E</option>")){
			javascript_text+="document.form1.cType.removeAttribute(\"readonly\");"+	
							 "document.form1.cType.removeAttribute(\"disabled\");"+
							 "document.form1.cType.style.backgroundColor=\"\";"+ 	
							 "document.getElementById('cType_td').setAttribute('style','background-color:#FFFFFF');";
		}
		// A non-empty group becomes one selected option whose value attribute is unquoted; an
		// empty group stays empty and is passed on as such to get_combobox_option.
		s_client_group = (!s_client_group.Equals("")) ? "<option value="+s_client_group+" selected>"+s_client_group+"</option>" : "" ;
		// Shows cUsername when both fields are filled; a cUser without cUsername shows cUser
		// itself, and an empty cUser stays empty even when cUsername has text.
		if (s_cUser.Equals("")){ 
			s_cUser="";
		}else{
			s_cUser=(s_cUsername.Equals("")) ? s_cUser : s_cUsername; 
		}
		// Only the exact code "0" selects 否; any other value, including empty, produces the list
		// with 是 selected.
		s_client_protect_status = (s_client_protect_status.Equals("0")) ? "<option value=\"0\" selected>否</option><option value=\"1\">是</option>" : 
										"<option value=\"0\">否</option><option value=\"1\" selected>是</option>" ;
		// Source codes run from 1 to 8; in each list the first option has no closing tag while the
		// others do.
		switch(s_client_source){
			case "1"  :
				s_client_source = "<option value=\"1\" selected>市场开拓"+
									"<option value=\"2\">老客户推荐</option>"+
									"<option value=\"3\">厂家推荐（合作厂家）</option>"+
									"<option value=\"4\">竞争对手中得来</option>"+
									"<option value=\"5\">会议活动</option>"+
									"<option value=\"6\">专家推荐</option>"+
									"<option value=\"7\">公司内部调整</option>"+
									"<option value=\"8\">其他</option>";
				break;
			case "2"   :   
				s_client_source = "<option value=\"1\" >市场开拓"+
									"<option value=\"2\" selected>老客户推荐</option>"+
									"<option value=\"3\">厂家推荐（合作厂家）</option>"+
									"<option value=\"4\">竞争对手中得来</option>"+
									"<option value=\"5\">会议活动</option>"+
									"<option value=\"6\">专家推荐</option>"+
									"<option value=\"7\">公司内部调整</option>"+
									"<option value=\"8\">其他</option>";
				break;
			case "3"  :  
				s_client_source = "<option value=\"1\" >市场开拓"+
									"<option value=\"2\">老客户推荐</option>"+
									"<option value=\"3\" selected>厂家推荐（合作厂家）</option>"+
									"<option value=\"4\">竞争对手中得来</option>"+
									"<option value=\"5\">会议活动</option>"+
									"<option value=\"6\">专家推荐</option>"+
									"<option value=\"7\">公司内部调整</option>"+
									"<option value=\"8\">其他</option>";
				break;
			case "4"   :   
				s_client_source = "<option value=\"1\" >市场开拓"+
									"<option value=\"2\">老客户推荐</option>"+
									"<option value=\"3\">厂家推荐（合作厂家）</option>"+
									"<option value=\"4\" selected>竞争对手中得来</option>"+
									"<option value=\"5\">会议活动</option>"+
									"<option value=\"6\">专家推荐</option>"+
									"<option value=\"7\">公司内部调整</option>"+
									"<option value=\"8\">其他</option>";
				break;    
			case "5"    :  
				s_client_source = "<option value=\"1\" >市场开拓"+
									"<option value=\"2\" >老客户推荐</option>"+
									"<option value=\"3\">厂家推荐（合作厂家）</option>"+
									"<option value=\"4\">竞争对手中得来</option>"+
									"<option value=\"5\" selected>会议活动</option>"+
									"<option value=\"6\">专家推荐</option>"+
									"<option value=\"7\">公司内部调整</option>"+
									"<option value=\"8\">其他</option>";
				break; 
			case "6"   :   
				s_client_source = "<option value=\"1\" >市场开拓"+
									"<option value=\"2\" >老客户推荐</option>"+
									"<option value=\"3\">厂家推荐（合作厂家）</option>"+
									"<option value=\"4\">竞争对手中得来</option>"+
									"<option value=\"5\">会议活动</option>"+
									"<option value=\"6\" selected>专家推荐</option>"+
									"<option value=\"7\">公司内部调整</option>"+
									"<option value=\"8\">其他</option>";
				break;   
			case "7"   : 
				s_client_source = "<option value=\"1\" >市场开拓"+
									"<option value=\"2\" >老客户推荐</option>"+
									"<option value=\"3\">厂家推荐（合作厂家）</option>"+
									"<option value=\"4\">竞争对手中得来</option>"+
									"<option value=\"5\">会议活动</option>"+
									"<option value=\"6\">专家推荐</option>"+
									"<option value=\"7\" selected>公司内部调整</option>"+
									"<option value=\"8\">其他</option>";
				break;   
			case "8"   :   
				s_client_source = "<option value=\"1\" >市场开拓"+
									"<option value=\"2\" >老客户推荐</option>"+
									"<option value=\"3\">厂家推荐（合作厂家）</option>"+
									"<option value=\"4\">竞争对手中得来</option>"+
									"<option value=\"5\">会议活动</option>"+
									"<option value=\"6\">专家推荐</option>"+
									"<option value=\"7\">公司内部调整</option>"+
									"<option value=\"8\" selected>其他</option>";
				break; 
			}		
		// The literal text undefined stored as an area name is shown as empty; any other value
		// passes through unchanged.
		s_area_innerid_name = (!s_area_innerid_name.Equals("undefined")) ? s_area_innerid_name : "";
		// Same rule for the city name.
		s_city_innerid_name = (!s_city_innerid_name.Equals("undefined")) ? s_city_innerid_name : "";
		//客户运营状况
		switch(s_client_operation){
			case "0":
				s_client_operation = "<option value=\"0\" selected>正常经营</option>"+
									"<option value=\"1\">变更</option>"+
									"<option value=\"2\">动迁</option>"+
									"<option value=\"3\">吊销</option>"+
									"<option value=\"4\">破产</option>"+
									"<option value=\"5\">撤销</option>"+
									"<option value=\"6\">停业</option>"+
									"<option value=\"7\">其他</option>";  
				break;
			case "1"    :   
				s_client_operation = "<option value=\"0\" >正常经营</option>"+
									"<option value=\"1\" selected>变更</option>"+
									"<option value=\"2\">动迁</option>"+
									"<option value=\"3\">吊销</option>"+
									"<option value=\"4\">破产</option>"+
									"<option value=\"5\">撤销</option>"+
									"<option value=\"6\">停业</option>"+
									"<option value=\"7\">其他</option>";  
				break; 
			case "2"     :    
				s_client_operation = "<option value=\"0\" >正常经营</option>"+
									"<option value=\"1\">变更</option>"+
									"<option value=\"2\" selected>动迁</option>"+
									"<option value=\"3\">吊销</option>"+
									"<option value=\"4\">破产</option>"+
									"<option value=\"5\">撤销</option>"+
									"<option value=\"6\">停业</option>"+
									"<option value=\"7\">其他</option>";  
				break;      
			case "3"      :  
				s_client_operation = "<option value=\"0\" >正常经营</option>"+
									"<option value=\"1\">变更</option>"+
									"<option value=\"2\">动迁</option>"+
									"<option value=\"3\" selected>吊销</option>"+
									"<option value=\"4\">破产</option>"+
									"<option value=\"5\">撤销</option>"+
									"<option value=\"6\">停业</option>"+
									"<option value=\"7\">其他</option>";  
				break;    
			case "4"      :  
				s_client_operation = "<option value=\"0\" >正常经营</option>"+
									"<option value=\"1\">变更</option>"+
									"<option value=\"2\">动迁</option>"+
									"<option value=\"3\">吊销</option>"+
									"<option value=\"4\" selected>破产</option>"+
									"<option value=\"5\">撤销</option>"+
									"<option value=\"6\">停业</option>"+
									"<option value=\"7\">其他</option>";  
				break;     
			case "5"     : 
				s_client_operation = "<option value=\"0\" >正常经营</option>"+
									"<option value=\"1\">变更</option>"+
									"<option value=\"2\">动迁</option>"+
									"<option value=\"3\">吊销</option>"+
									"<option value=\"4\">破产</option>"+
									"<option value=\"5\" selected>撤销</option>"+
									"<option value=\"6\">停业</option>"+
									"<option value=\"7\">其他</option>";  
				break;   
			case "6"    :   
				s_client_operation = "<option value=\"0\" >正常经营</option>"+
									"<option value=\"1\">变更</option>"+
									"<option value=\"2\">动迁</option>"+
									"<option value=\"3\">吊销</option>"+
									"<option value=\"4\">破产</option>"+
									"<option value=\"5\">撤销</option>"+
									"<option value=\"6\" selected>停业</option>"+
									"<option value=\"7\">其他</option>";  
				break;      
			case "7"      :  
				s_client_operation = "<option value=\"0\" >正常经营</option>"+
									"<option value=\"1\">变更</option>"+
									"<option value=\"2\">动迁</option>"+
									"<option value=\"3\">吊销</option>"+
									"<option value=\"4\">破产</option>"+
									"<option value=\"5\">撤销</option>"+
									"<option value=\"6\">停业</option>"+
									"<option value=\"7\" selected>其他</option>";  
				break;    
			}	
		//客户财务状况
		switch(s_client_finances){
			case "0":
				s_client_finances= "<option value=\"0\" selected>正常经营</option>"+
									"<option value=\"1\">变更</option>"+
									"<option value=\"2\">动迁</option>"+
									"<option value=\"3\">吊销</option>"+
									"<option value=\"4\">破产</option>"+
									"<option value=\"5\">撤销</option>"+
									"<option value=\"6\">停业</option>"+
									"<option value=\"7\">其他</option>";  
				break;
			case "1"    :   
				s_client_finances = "<option value=\"0\" >正常经营</option>"+
									"<option value=\"1\" selected>变更</option>"+
									"<option value=\"2\">动迁</option>"+
									"<option value=\"3\">吊销</option>"+
									"<option value=\"4\">破产</option>"+
									"<option value=\"5\">撤销</option>"+
									"<option value=\"6\">停业</option>"+
									"<option value=\"7\">其他</option>";  
				break; 
			case "2"     :    
				s_client_finances = "<option value=\"0\" >正常经营</option>"+
									"<option value=\"1\">变更</option>"+
									"<option value=\"2\" selected>动迁</option>"+
									"<option value=\"3\">吊销</option>"+
									"<option value=\"4\">破产</option>"+
									"<option value=\"5\">撤销</option>"+
									"<option value=\"6\">停业</option>"+
									"<option value=\"7\">其他</option>";  
				break;      
			case "3"      :  
				s_client_finances = "<option value=\"0\" >正常经营</option>"+
									"<option value=\"1\">变更</option>"+
									"<option value=\"2\">动迁</option>"+
									"<option value=\"3\" selected>吊销</option>"+
									"<option value=\"4\">破产</option>"+
									"<option value=\"5\">撤销</option>"+
									"<option value=\"6\">停业</option>"+
									"<option value=\"7\">其他</option>";  
				break;    
			case "4"      :  
				s_client_finances = "<option value=\"0\" >正常经营</option>"+
									"<option value=\"1\">变更</option>"+
									"<option value=\"2\">动迁</option>"+
									"<option value=\"3\">吊销</option>"+
									"<option value=\"4\" selected>破产</option>"+
									"<option value=\"5\">撤销</option>"+
									"<option value=\"6\">停业</option>"+
									"<option value=\"7\">其他</option>";  
				break;     
			case "5"     : 
				s_client_finances = "<option value=\"0\" >正常经营</option>"+
									"<option value=\"1\">变更</option>"+
									"<option value=\"2\">动迁</option>"+
									"<option value=\"3\">吊销</option>"+
									"<option value=\"4\">破产</option>"+
									"<option value=\"5\" selected>撤销</option>"+
									"<option value=\"6\">停业</option>"+
									"<option value=\"7\">其他</option>";  
				break;   
			case "6"    :   
				s_client_finances = "<option value=\"0\" >正常经营</option>"+
									"<option value=\"1\">变更</option>"+
									"<option value=\"2\">动迁</option>"+
									"<option value=\"3\">吊销</option>"+
									"<option value=\"4\">破产</option>"+
									"<option value=\"5\">撤销</option>"+
									"<option value=\"6\" selected>停业</option>"+
									"<option value=\"7\">其他</option>";  
				break;      
			case "7"      :  
				s_client_finances = "<option value=\"0\" >正常经营</option>"+
									"<option value=\"1\">变更</option>"+
									"<option value=\"2\">动迁</option>"+
									"<option value=\"3\">吊销</option>"+
									"<option value=\"4\">破产</option>"+
									"<option value=\"5\">撤销</option>"+
									"<option value=\"6\">停业</option>"+
									"<option value=\"7\" selected>其他</option>";  
				break;    
			}	
		//普通客户显示隐藏
		table_info=(s_client_property.Equals("<option value=\"0\" >民营<option value=\"1\" >个体<option value=\"2\" >国企<option value=\"3\" >外资<option value=\"4\" selected>其它")) ? 
					"<tr><td colspan=\"8\">&nbsp;</td></tr>" : table_info ;
		// return_is_selected only swaps null for an empty string, so the joined industry name is
		// copied as it is.
		industry_all_name.Value		=	return_is_selected(s_industry_name);
		//工商对接信息
		registration_no.Value=s_registration_no;
		// The registration fields go straight into server controls, in addition to the script
		// assignments further down.
		registration_capital.Value=s_registration_capital;
		registration_address.Value=s_registration_address;
		// Any comma in the stored registration time is removed before the value is put in its
		// control.
		registration_time.Value=s_registration_time.Replace(",","");
		registration_term.Value=s_registration_term;
		registration_authority.Value=s_registration_authority;
		registration_scope.Value=s_registration_scope;
		// p_cidentity "4" (the branch comment marks it as supplier) replaces both the source and
		// rating cells with locked selects; any other identity replaces only the source cell. Each
		// locked select keeps readonly and shows an alert when clicked.
		if(p_cidentity.Equals("4")){
			//供应商
			replace_default_control="document.getElementById(\"client_source_td\").innerHTML=\"<select style='width:99%;' class='Text' name='client_source' readonly='readonly' onclick='this.onfocus=window.alert(\\\"对不起,当前单据已锁定!\\\");'><option value=''>请选择"+s_client_source+"</select>\";\r\n";
			// The rating select is built from the single option made from s_cType, after a blank
			// 请选择 option.
			replace_default_control+="document.getElementById(\"cType_td\").innerHTML=\"<select style='width:99%;' class='Text' name='cType' readonly='readonly' onclick='this.onfocus=window.alert(\\\"对不起,当前单据已锁定!\\\");'><option value=''>请选择"+s_cType+"</select>\";\r\n";
		}else{
			//客户
			replace_default_control="document.getElementById(\"client_source_td\").innerHTML=\"<select style='width:99%;' class='Text' name='client_source' readonly='readonly' onclick='this.onfocus=window.alert(\\\"对不起,当前单据已锁定!\\\");'><option value=''>请选择"+s_client_source+"</select>\";\r\n";
		}
		//写入
		javascript_text+="document.getElementById(\"client_property_td\").innerHTML=\"<select style='width:99%;' class='Text' name='client_property' readonly='readonly' onclick='this.onfocus=window.alert(\\\"对不起,当前单据已锁定!\\\");'>"+s_client_property+"</select>\";"+
			"document.getElementById(\"client_status_td\").innerHTML=\"<select style='width:99%;' class='Text' name='client_status' readonly='readonly' onclick='this.onfocus=window.alert(\\\"对不起,当前单据已锁定!\\\");'>"+s_client_status+"</select>\";"+	
			"document.getElementById(\"client_group_td\").innerHTML=\"<select style='width:99%;' class='Text' name='client_group' readonly='readonly' onclick='this.onfocus=window.alert(\\\"对不起,当前单据已锁定!\\\");'><option value=''>请选择"+get_combobox_option("crm_client_group","client_group_id","client_group_name",s_client_group)+"</select>\";"+	
			"document.getElementById(\"client_protect_status_td\").innerHTML=\"<select style='width:99%;background-color:#FFFFAA;' class='Text' name='client_protect_status' readonly='readonly' onclick='this.onfocus=window.alert(\\\"对不起,当前单据已锁定!\\\");' Need='1'>"+s_client_protect_status+"</select>\";"+
			"document.getElementById(\"client_post_td\").innerHTML=\"<input style='width:99%;' class='Text' type='text' name='client_post' readonly='readonly' maxlength=100 value='"+js_text(System.Web.HttpUtility.HtmlEncode(s_client_post))+"'>\";"+
			"document.getElementById(\"client_operation_td\").innerHTML=\"<select style='width:99%;' class='Text' name='client_operation' readonly='readonly' onclick='this.onfocus=window.alert(\\\"对不起,当前单据已锁定!\\\");'>"+s_client_operation+"</select>\";"+
			"document.getElementById(\"client_finances_td\").innerHTML=\"<select style='width:99%;' class='Text' name='client_finances' readonly='readonly' onclick='this.onfocus=window.alert(\\\"对不起,当前单据已锁定!\\\");'>"+s_client_finances+"</select>\";";
		
		// Fills the form inputs from the first client row. Values pass through js_text, which
		// escapes quotes, backslashes and line breaks so each stays inside its double-quoted
		// script string; cUser goes through escape_javascript instead.
		javascript_text+="document.getElementById(\"c_flow_id\").value=\""+js_text(Convert.ToString(ds_client.Tables[0].Rows[0]["c_flow_id"]))+"\";"+
			"document.getElementById(\"c_own_id\").value=\""+js_text(Convert.ToString(ds_client.Tables[0].Rows[0]["c_own_id"]))+"\";"+
			"document.getElementById(\"cCompany\").setAttribute(\"innerValue\",\""+js_text(Convert.ToString(ds_client.Tables[0].Rows[0]["cCompany"]))+"\");"+
			"document.getElementById(\"cCompany\").value=\""+js_text(Convert.ToString(ds_client.Tables[0].Rows[0]["cCompany"]))+"\";"+			
			"document.getElementById(\"industry_innerid\").value=\""+js_text(s_industry_name)+"\";"+
			"document.getElementById(\"cUser\").value=\""+escape_javascript(s_cUser)+"\";"+
			"document.getElementById(\"cUsername\").value=\""+js_text(Convert.ToString(ds_client.Tables[0].Rows[0]["cUsername"]))+"\";"+
			"document.getElementById(\"cTel\").value=\""+js_text(Convert.ToString(ds_client.Tables[0].Rows[0]["cTel"]))+"\";"+
			"document.getElementById(\"cFax\").value=\""+js_text(Convert.ToString(ds_client.Tables[0].Rows[0]["cFax"]))+"\";"+
			"document.getElementById(\"cHomepage\").value=\""+js_text(Convert.ToString(ds_client.Tables[0].Rows[0]["cHomepage"]))+"\";"+
			"document.getElementById(\"cEmail\").value=\""+js_text(Convert.ToString(ds_client.Tables[0].Rows[0]["cEmail"]))+"\";"+
			"document.getElementById(\"area_innerid\").value=\""+js_text(s_area_innerid_name)+"\";"+
			"document.getElementById(\"city_innerid\").value=\""+js_text(s_city_innerid_name)+"\";"+	
			"document.getElementById(\"cAddress\").value=\""+js_text(Convert.ToString(ds_client.Tables[0].Rows[0]["cAddress"]))+"\";"+
			"document.getElementById(\"registration_no\").value=\""+js_text(Convert.ToString(ds_client.Tables[0].Rows[0]["registration_no"]))+"\";"+
			"document.getElementById(\"registration_capital\").value=\""+js_text(Convert.ToString(ds_client.Tables[0].Rows[0]["registration_capital"]))+"\";"+
			"document.getElementById(\"registration_address\").value=\""+js_text(Convert.ToString(ds_client.Tables[0].Rows[0]["registration_address"]))+"\";"+
			"document.getElementById(\"registration_term\").value=\""+js_text(Convert.ToString(ds_client.Tables[0].Rows[0]["registration_term"]))+"\";"+
			"document.getElementById(\"registration_authority\").value=\""+js_text(Convert.ToString(ds_client.Tables[0].Rows[0]["registration_authority"]))+"\";"+
			"document.getElementById(\"registration_scope\").value=\""+js_text(Convert.ToString(ds_client.Tables[0].Rows[0]["registration_scope"]))+"\";"+
			"document.getElementById(\"cInfo\").value=\""+js_text(Convert.ToString(ds_client.Tables[0].Rows[0]["cInfo"]))+"\";"+
			"document.getElementById(\"cid\").value=\""+js_text(Convert.ToString(ds_client.Tables[0].Rows[0]["cid"]))+"\";";
		//真实值可写
		if(!s_client_protect_status.Equals("<option value=\"0\" selected>否<option value=\"1\">是")){
			// Adds script that whitens the cell and re-enables client_protect_status, only when
			// the built option text differs from the literal in the condition.
			javascript_text+="document.getElementById(\"client_protect_status_td\").setAttribute(\"style\",\"background-color:#FFFFFF;\");"+
							 "document.form1.client_protect_status.disabled=\"\"; ";
		}
		if(!s_client_source.Equals("<option value=\"1\" selected>市场开拓")){
			// Same pattern for client_source: the cell is whitened and the select enabled when the
			// built list differs from the literal in the condition.
			javascript_text+="document.getElementById(\"client_source_td\").setAttribute(\"style\",\"background-color:#FFFFFF;\");"+
							 "document.form1.client_source.disabled=\"\";";
		}
		//拒绝以下对象修改
		javascript_text+="document.form1.cCompany.setAttribute(\"readonly\",\"readonly\");"+
						  "document.form1.cCompany.setAttribute(\"Class\",\"NoEdit\");"+
						  "document.getElementById(\"cCompany_td\").setAttribute(\"style\",\"background-color:#FFFFFF;\");";
		//自定义字段值
		for(int i=1;i<=11;i++){
			// Eleven passes with i from 1 to 11; pass i copies the innerValue of
			// c_attribute_field_value_i into span_custom_field_(i-1), so i=1 fills
			// span_custom_field_0. Each copy sits in its own try/catch, so a missing element skips
			// only that copy.
			JS_load_custum_filed_value+="try{document.getElementById('span_custom_field_"+(i-1)+"').innerHTML="+
				"document.getElementById('c_attribute_field_value_"+i+"').getAttribute('innerValue');}catch(err){};\r\n";
		}
		//跟进信息
		string myGuid = Convert.ToString(ds_client.Tables[0].Rows[0]["cid"]);
		// Fetches the latest follow-up for this client, the top row by descending merits_bank_id.
		// The cid comes from the row just read, with single quotes doubled; ds_client is reused,
		// so the client row is no longer available after this line.
		ds_client=query("select top 1 merits_bank_cfollow, merits_bank_cfollow_cUserName,create_time from crm_client_merits_bank where cid='"+myGuid.Replace("'","''")+"' order by merits_bank_id desc");
		string merits_bank_cfollow = "";
		// A null result or zero rows leaves the follow-up text empty, and the script then sets
		// client_follow to "".
		if(null!=ds_client && ds_client.Tables[0].Rows.Count>0){
			// Creation time, follow-up text and user name are joined with CRLF, so the three parts
			// end up on separate lines of client_follow.
			merits_bank_cfollow = Convert.ToString(ds_client.Tables[0].Rows[0]["create_time"])+"\r\n"+
							Convert.ToString(ds_client.Tables[0].Rows[0]["merits_bank_cfollow"])+"\r\n"+
							Convert.ToString(ds_client.Tables[0].Rows[0]["merits_bank_cfollow_cUserName"]);
		}
		// Passes the follow-up text through escape_javascript instead of js_text before it is
		// placed in the double-quoted script string.
		javascript_text+="document.form1.all.client_follow.value=\""+escape_javascript(merits_bank_cfollow)+"\";";	
	}else{//增加
		// Add branch: one row of scalar subqueries, each taking the highest id in a lookup table
		// and the name stored for that id; each pair becomes the preselected option of one select.
		// An empty lookup table gives NULL, which Convert.ToString turns into an empty value and
		// an empty label.
		ds_client=query(" select"+
						"(select max(client_size_id) from crm_client_size) client_size_id, "+
						"(select client_size_name from crm_client_size where client_size_id=(select max(client_size_id) from crm_client_size)) client_size_name, "+
						"(select max(client_status_id) from crm_client_status) client_status_id, "+
						"(select client_status_name from crm_client_status where client_status_id=(select max(client_status_id) from crm_client_status)) client_status_name, "+
						"(select max(client_property_id) from crm_client_property) client_property_id, "+
						"(select client_property_name from crm_client_property where client_property_id=(select max(client_property_id) from crm_client_property)) client_property_name, "+
						"(select max(client_source_id) from crm_client_source) client_source_id, "+
						"(select client_source_name from crm_client_source where client_source_id=(select max(client_source_id) from crm_client_source)) client_source_name, "+
						"(select max(client_protect_id) from crm_client_protect) client_protect_id, "+
						"(select client_protect_name from crm_client_protect where client_protect_id=(select max(client_protect_id) from crm_client_protect)) client_protect_name");
		//客户等级控制
		javascript_auto+="document.form1.cType. disabled=\"disabled\";"+
						"document.getElementById('cType_td').setAttribute('style','background-color:#E0EEEE;');";
		
		//设定成立时间
		System.DateTime thisDay = System.DateTime.Today;
		// The registration date starts at DateTime.Today, the server's local date with no time
		// part, formatted as yyyy-MM-dd.
		registration_time.Value=escape_javascript(thisDay.ToString("yyyy-MM-dd"));
			
		//供应商时改为必录
		if(p_cidentity.Equals("4")){
			// Identity "4" makes both the source and rating selects required with Need='1', and
			// the rating offers only A, preselected.
			replace_default_control="document.getElementById(\"client_source_td\").innerHTML=\"<select style='width:99%;' class='Text' name='client_source' Need='1'>"+
									"<option value=''>请选择"+
									"<option value="+Convert.ToString(ds_client.Tables[0].Rows[0]["client_source_id"])+" selected>"+Convert.ToString(ds_client.Tables[0].Rows[0]["client_source_name"])+
									"</select>\";"+
									"document.getElementById(\"cType_td\").innerHTML=\"<select style='width:99%;' class='Text' name='cType' Need='1'>"+
									"<option value=''>请选择"+
									"<option value='A' selected>A"+
									"</select>\";";
		}else{
			// For other identities only the source cell is replaced, and the source select is not
			// marked required.
			replace_default_control="document.getElementById(\"client_source_td\").innerHTML=\"<select style='width:99%;' class='Text' name='client_source'>"+
									"<option value=''>请选择"+
									"<option value="+Convert.ToString(ds_client.Tables[0].Rows[0]["client_source_id"])+" selected>"+
									Convert.ToString(ds_client.Tables[0].Rows[0]["client_source_name"])+
									"</select>\";";
		}
		// In add mode most lists hold only their lookup default. The status list keeps its fixed
		// options and puts the lookup default under the 合作客户 heading in place of codes 3 and 6.
		// Property, status and protect status are required, group options come from
		// get_combobox_option without a selected value, and operation and finances start at code
		// 0.
		javascript_text+="document.getElementById(\"client_property_td\").innerHTML=\"<select style='width:99%;background-color:#FFFFAA;' class='Text' name='client_property' Need='1'>"+
			"<option value=''>请选择"+
			"<option value="+Convert.ToString(ds_client.Tables[0].Rows[0]["client_property_id"])+" selected>"+Convert.ToString(ds_client.Tables[0].Rows[0]["client_property_name"])+"</select>\";"+
			"document.getElementById(\"client_status_td\").innerHTML=\"<select style='width:99%;background-color:#FFFFAA;' class='Text' name='client_status' Need='1'>"+
			"<option value=''>请选择"+
			"<option value=''style='background-color:#DEDEDE;' disabled>==潜在客户=="+
			"<option value='1'>&nbsp&nbsp跟进中：暂不明了"+
			"<option value='2'>&nbsp&nbsp跟进中：有意向"+
			"<option value=''style='background-color:#DEDEDE;' disabled>==合作客户=="+
			"<option value="+Convert.ToString(ds_client.Tables[0].Rows[0]["client_status_id"])+" selected>&nbsp&nbsp"+Convert.ToString(ds_client.Tables[0].Rows[0]["client_status_name"])+
			"<option value=''style='background-color:#DEDEDE;' disabled>==放弃客户=="+
			"<option value='4'>&nbsp&nbsp无意向：未用竞品"+
			"<option value='5'>&nbsp&nbsp无意向：已用竞品"+
			"<option value=''style='background-color:#DEDEDE;' disabled>==作废=="+
			"<option value='0'>&nbsp&nbsp作废</select>\";"+
			"document.getElementById(\"client_size_td\").innerHTML=\"<select style='width:99%;' class='Text' name='client_size'><option value=''>请选择"+
			"<option value="+Convert.ToString(ds_client.Tables[0].Rows[0]["client_size_id"])+" selected>"+Convert.ToString(ds_client.Tables[0].Rows[0]["client_size_name"])+"</select>\";"+
			"document.getElementById(\"client_group_td\").innerHTML=\"<select style='width:99%;' class='Text' name='client_group'><option value=''>请选择"+get_combobox_option("crm_client_group","client_group_id","client_group_name")+"</select>\";"+
			"document.getElementById(\"client_protect_status_td\").innerHTML=\"<select style='width:99%;background-color:#FFFFAA;' class='Text' name='client_protect_status' Need='1'>"+
			"<option value=''>请选择"+
			"<option value="+Convert.ToString(ds_client.Tables[0].Rows[0]["client_protect_id"])+" selected>"+Convert.ToString(ds_client.Tables[0].Rows[0]["client_protect_name"])+"</select>\";"+
			"document.getElementById(\"client_operation_td\").innerHTML=\"<select style='width:99%;' class='Text' name='client_operation'><option value=''>请选择 <option value='0' selected>正常经营<option value='1'>变更<option value='2'>动迁<option value='3'>吊销<option value='4'>破产<option value='5'>撤销<option value='6'>停业<option value='7'>其他</select>\";"+
			"document.getElementById(\"client_finances_td\").innerHTML=\"<select style='width:99%;' class='Text' name='client_finances'><option value=''>请选择 <option value='0' selected>正常经营<option value='1'>变更<option value='2'>动迁<option value='3'>吊销<option value='4'>破产<option value='5'>撤销<option value='6'>停业<option value='7'>其他</select>\";";
	
	}
}
	/// <summary>
	/// Follows the superior chain in crm_client_py by company name. The name is mapped to its cid
	/// in crm_client_info, and that cid's superior is read; a superior of "0" means the given name
	/// is the top and is returned. Otherwise the superior is resolved by a recursive call and the
	/// loop queries again with the result.
	/// </summary>
	public string get_client_py(string p_superior){
		while(true){
			// Reset on every pass; returned only when query gives null.
			string s_return="";
			// The company name is placed in the SQL with single quotes doubled; the inner select
			// must yield at most one cid, because it is compared to guid with =.
			DataSet ds_superior=query("select superior from crm_client_py where guid="+
				"(select cid from crm_client_info where cCompany='"+p_superior.Replace("'","''")+"')");
			if(null!=ds_superior){
				// Only the first returned row is used for the superior.
				string _superior=Convert.ToString(ds_superior.Tables[0].Rows[0]["superior"]);
				// "0" marks the end of the chain, and the name that led to it is the answer.
				if(_superior.Equals("0")){
					return p_superior;
				}else{
					// The recursive result replaces p_superior, and continue repeats the lookup
					// with that name.
					p_superior=get_client_py(_superior);
					continue;
				}
			}
			// Reached when query returns null, giving the caller an empty string.
			return s_return;
		}

	}
	/// <summary>
	/// Null becomes an empty string; any other text, empty included, comes back unchanged.
	/// </summary>
	public string return_is_selected(string text){
		return (null!=text)?text:"";
	}
    
	/// <summary>
	/// Puts a backslash before each single quote, so it's becomes it\'s; double quotes and existing
	/// backslashes stay as they are.
	/// </summary>
	public string addslashes(string text) {
		return text.Replace("'","\\'");
	}

	/// <summary>
	/// Escapes text for use inside a JavaScript string literal without adding the surrounding
	/// quotes, and treats null as empty; the callers write the double quotes around the result
	/// themselves.
	/// </summary>
	private static string js_text(string text){
		return System.Web.HttpUtility.JavaScriptStringEncode(text ?? "");
	}
}
