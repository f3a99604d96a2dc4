<%@ Page Language="C#" MasterPageFile="~/MIS/MasterPage.master" AutoEventWireup="true" CodeFile="client_management.aspx.cs" Inherits="MIS_crm_client_management" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>客户信息</title>
<script type="text/javascript" src="/scripts/jquery.min.js"></script>
<script type="text/javascript" src="/js/MIS_list.js"></script>


    <script type="text/javascript">
    
		$(document).ready(function(){ 
					  
		
   });

    </script>
<script>
    var status=1;  
    function menufold() 
    {  
        if(status==1)  
        {  
            menu.style.display="block";  
            status=0;  
        }  
        else  
        {  
            menu.style.display="none";  
            status=1;  
        }  
    } 
</script>

	<style>
	</style>
    

</head>
<body id="manage" runat="server" >

                    <asp:Panel id="mis_mi_show_list" runat = "server">
                    <!--工具栏开始-->
<div style="height:20px;background-color:#fdfdfd;margin-top:10px;margin-left:10px;border:1px solid #B9D3EE;">
<div class="up_right">
<ul>
<li class="up_2"><a href="#" Visible="false" onclick="return export_info()" runat="server">导出</a></li>
<li class="up_3"><a href="#" onclick="show_select();return false;">列显示</a></li>
<li class="up_3"><a onclick="menufold();return false;" href="#">列显示</a>
                    <ul id="menu"  style="display:none;">
                      <li class="menu"  ><asp:CheckBox    id="show_product_code_check" runat="server" Checked="true" BackColor="#CCCCCC" Width="20px" />代码</li>
                      <li class="menu"  ><asp:CheckBox   id="show_product_name_check" runat="server" Checked="true" BackColor="#CCCCCC" Width="20px" />名称</li>
                      <li class="menu"  ><asp:CheckBox   id="show_product_demanded_quantity_check" runat="server" Checked="true" BackColor="#CCCCCC" Width="20px" />数量</li>
                    </ul>
  </li>

</ul>
</div>
<div class="up_left">
<ul>
    <li class="up_1"><a href="#">MIS</a></li>
    <li class="up_2"><a href="#">客户管理</a></li>
</ul>
</div>
</div>
<div style="float:left;margin-left: 10px;width:100%;min-width: 840px;padding-bottom:10px;border:1px solid #B9D3EE;">
<!--工具栏结束-->

                    <!---搜索-->
                    <div class="searchbox">
							<div class="up_right">
							<ul>
							<li class="up_2"><a href="Javascript:;" id="search">搜索</a></li>
							</ul>
							</div>
						</div>
                    <div class="searchdiv" style="width:100%;;margin-top:1px;">
                        <div style="float:left;width:45%">			
					      <div id="di">
				  		  <div class="div_test">
                            按编码搜索<asp:TextBox id="f_code" placeholder="客户编号" runat="server" ></asp:TextBox>
			              </div>
						  <div class="div_test">
                            按名称搜索<asp:TextBox id="f_name" placeholder="客户名称" runat="server" ></asp:TextBox>
			              </div>
			              <div class="div_test">
                            按网店<asp:TextBox id="f_group" placeholder="旺旺网店" runat="server" ></asp:TextBox>
			              </div>
			              <div class="div_test">
			                按编码反向
			                 <asp:Repeater ID="client_id_download" runat="server" >
                            <ItemTemplate >
                                <a href='client_management.aspx?f_code_start=-1&f_code_finish=<%# Server.HtmlEncode(Server.UrlEncode(Convert.ToString(Eval("cid")))) %>'>
                                <%# Server.HtmlEncode(Convert.ToString(Eval("cid"))) %>
                                </a>
                            </ItemTemplate>
                        </asp:Repeater>
			              </div>
					      </div>
					      </div>
					      
					   <div style="float:left;width:45%">			
					      <div id="di">
                            <div style="float:left;width:60%">			

						    
						    <div class="div_test">
                            按负责人<asp:TextBox id="f_user" placeholder="客户负责人" runat="server" ></asp:TextBox>
			              </div>
						    <div class="div_test">
                            按地区<asp:TextBox id="f_area" placeholder="客户地区" runat="server" ></asp:TextBox>
			              </div>
			              <div class="div_test">
                            按地址<asp:TextBox id="f_address" placeholder="客户地址" runat="server" ></asp:TextBox>
			              </div>
			              
			              

					      </div>
					      <div style="float:left;width:40%">			
						     <div class="div_test">
                            <asp:Button id="Button1" class="butn" runat="server"  Text="搜索"></asp:Button>
			                 </div>
			              </div>
			              </div>
					   </div>
					      
                      </div>
                    <!---搜索-->
			<br />
            

                <div class="mis_list2">
                <div style="width:110px;height:44px;float:left;">
                <div class="data_tishi"><p class="p_tishi">统计信息</p></div>
                <div style="width:100%;height:24px;float:left;border:1px solid  #336699;line-height:24px;background-color:#F0F8FF;overflow:hidden;"> <p style="padding-left:10px;">条数:<asp:Label ID="LabelCount" runat="server" Text=""></asp:Label></p></div>  
                </div>              
                
                <asp:Repeater ID="statistical_list" runat="server">
                    <HeaderTemplate>
                    <div style="width:113px;height:44px;float:left;">
                    <div style="width:100%;height:20px;float:left;border:1px solid  #336699;line-height:20px;background-color:#F0F8FF;"><p style="padding-left:10px;">客户等级统计：</p></div>
                    <div style="width:100%;height:24px;float:left;border:1px solid  #336699;line-height:24px;background-color:#F0F8FF;overflow:hidden;"> </div>
                    </div>
                    </HeaderTemplate>
                    <ItemTemplate>
                    <div style="width:113px;height:44px;float:left;">
                    <div style="width:100%;height:20px;float:left;border:1px solid  #336699;line-height:20px;background-color:#F0F8FF;"><p style="padding-left:10px; font-weight:bold"><a href="client_management.aspx?f_level=<%# Server.HtmlEncode(Server.UrlEncode(Convert.ToString(Eval("client_level")))) %>"><%# Server.HtmlEncode(Convert.ToString(Eval("client_level"))) %></a></p></div>
                    <div style="width:100%;height:24px;float:left;border:1px solid  #336699;line-height:24px;background-color:#F0F8FF;overflow:hidden;"> <p style="padding-left:10px;">条数:<%# Eval("Col1") %></p></div>
                    </div>
                    </ItemTemplate>
                </asp:Repeater>
                
                </div>
            <br />
            
            <div class="mis_list2" id="test2">
                <div style="width:100%;height:20px;float:left;">
                <div  class="lable_contenetview" style="width:42px;"> <p align="center">序号</p> </div> 
                        
                    <asp:Repeater ID="Repeater6" runat="server">
                    <ItemTemplate>
                        <div <%# Show_width((Convert.ToInt32(Eval("leixing_zhi"))),0) %>> <p align="center"><%# Server.HtmlEncode(Convert.ToString(Eval("leixing"))) %></p> </div>
                    </ItemTemplate>
                    </asp:Repeater>
                    
                </div>
                <table style="width:100%;">
                <asp:Repeater ID="Repeater1" runat="server">
                    <HeaderTemplate>
                    </HeaderTemplate>
                    <ItemTemplate>
                    <tr style="border:1px solid #B9D3EE;background-color:<%# ((Container.ItemIndex) % 2==0)?"#F0F8FF":"#FFFFFF" %>" onclick='BackgroundColor(this,<%# Eval("id") %>,<%# Eval("user_id") %>)'>
        <td style="word-wrap:break-word;word-break:break-all;" ID="serial_no" runat="server"><%#Container.ItemIndex+1%></td>
        <td style="word-wrap:break-word;word-break:break-all;"><%# Server.HtmlEncode(Convert.ToString(Eval("cid"))) %></td>
        <td style="word-wrap:break-word;word-break:break-all;"><%# Server.HtmlEncode(Convert.ToString(Eval("cName"))) %></td>
        <td style="word-wrap:break-word;word-break:break-all;"><%# Server.HtmlEncode(Convert.ToString(Eval("c_flow_id"))) %></td>
        <td style="word-wrap:break-word;word-break:break-all;"><%# Server.HtmlEncode(Convert.ToString(Eval("c_own_id"))) %></td>
        <td onmouseover="this.style.color='red';" onmouseout="this.style.color='blue';" style="color:blue;border-color:black;cursor:pointer;word-wrap:break-word;word-break:break-all;" onclick="window.open('client_view.aspx?client_id=<%# HttpUtility.JavaScriptStringEncode(Server.UrlEncode(Convert.ToString(Eval("cid")))) %>&client_code=<%# HttpUtility.JavaScriptStringEncode(Server.UrlEncode(Convert.ToString(Eval("c_flow_id")))) %>');"><%# Server.HtmlEncode(Convert.ToString(Eval("cCompany"))) %></td>
        <td style="word-wrap:break-word;word-break:break-all;"><%# Server.HtmlEncode(Convert.ToString(Eval("cAddress"))) %></td>
        <td style="word-wrap:break-word;word-break:break-all;"><%# Server.HtmlEncode(Convert.ToString(Eval("weixin_group"))) %></td>
        <td style="word-wrap:break-word;word-break:break-all;"><%# Server.HtmlEncode(Convert.ToString(Eval("cLinkman"))) %></td>
            <td style="word-wrap:break-word;word-break:break-all;"><%# Getclient_status(Eval("client_status").ToString()) %></td>
            <td style="word-wrap:break-word;word-break:break-all;"><%# Server.HtmlEncode(Convert.ToString(Eval("client_size"))) %></td>
            <td style="word-wrap:break-word;word-break:break-all;"><%# Server.HtmlEncode(Convert.ToString(Eval("client_operation"))) %></td>
        <td style="word-wrap:break-word;word-break:break-all;"><%# Server.HtmlEncode(Convert.ToString(Eval("client_finances"))) %></td>
             <td style="word-wrap:break-word;word-break:break-all;"><%# Server.HtmlEncode(Convert.ToString(Eval("industry"))) %></td>
            <td style="word-wrap:break-word;word-break:break-all;"><%# Server.HtmlEncode(Convert.ToString(Eval("cArea"))) %></td>
            <td style="word-wrap:break-word;word-break:break-all;"><%# Server.HtmlEncode(Convert.ToString(Eval("city_all_name"))) %></td>
            <td style="word-wrap:break-word;word-break:break-all;"><%# Getclient_property(Eval("client_property").ToString()) %></td>
            <td style="word-wrap:break-word;word-break:break-all;"><%# Server.HtmlEncode(Convert.ToString(Eval("cType"))) %></td>
        <td style="word-wrap:break-word;word-break:break-all;"><%# Server.HtmlEncode(Convert.ToString(Eval("client_group"))) %></td>
            <td style="word-wrap:break-word;word-break:break-all;"><%# Server.HtmlEncode(Convert.ToString(Eval("cUser"))) %></td>
            <td style="word-wrap:break-word;word-break:break-all;"><%# GetDateFormatDay(Eval("first_contact_time").ToString()) %></td>
            <td style="word-wrap:break-word;word-break:break-all;"><%# Server.HtmlEncode(Convert.ToString(Eval("cTel"))) %></td>
            <td style="word-wrap:break-word;word-break:break-all;"><%# Server.HtmlEncode(Convert.ToString(Eval("cFax"))) %></td>
            <td style="word-wrap:break-word;word-break:break-all;"><%# Server.HtmlEncode(Convert.ToString(Eval("cHomepage"))) %></td>
        <td style="word-wrap:break-word;word-break:break-all;"><%# Server.HtmlEncode(Convert.ToString(Eval("cEmail"))) %></td>
            <td style="word-wrap:break-word;word-break:break-all;"><%# GetDateFormatDay(Eval("history_time").ToString()) %></td>
            <td style="word-wrap:break-word;word-break:break-all;"><%# Eval("registration_time") %></td>
            <td style="word-wrap:break-word;word-break:break-all;"><%# Eval("input_time") %></td>
            <td style="word-wrap:break-word;word-break:break-all;"><%# Eval("input_time") %></td>
            <td style="word-wrap:break-word;word-break:break-all;" id="show_product_code<%# Repeater1.Items.Count + 1 %>"><%# show_product_check == "1" ? Server.HtmlEncode(Convert.ToString(Eval("product_code"))) : "-" %></td>
            <td style="word-wrap:break-word;word-break:break-all;" id="show_product_name<%# Repeater1.Items.Count + 1 %>"><%# show_product_check == "1" ? Server.HtmlEncode(Convert.ToString(Eval("product_name"))) : "-" %></td>
            <td style="word-wrap:break-word;word-break:break-all;" id="show_product_demanded_quantity<%# Repeater1.Items.Count + 1 %>"><%# show_product_check == "1" ? GetZeroFormatDay(Eval("demanded_quantity").ToString()) : "-" %></td>
            
                    <asp:Repeater ID="Repeater3" runat="server">
                    <ItemTemplate><%# Eval("[1]") %></ItemTemplate>
                    </asp:Repeater>
                    </tr> 
                    </ItemTemplate>
                    <FooterTemplate>
                    </FooterTemplate>
                    </asp:Repeater>
                </table>
            </div>
                <div class="sanjipager" id="repagger" runat="server">
                    <cc1:AspNetPager ID="AspNetPager1" runat="server"   
                CssClass="paginator" CurrentPageButtonClass="cpb" 
            
                onpagechanged="AspNetPager1_PageChanged">
                    </cc1:AspNetPager>
                </div>   
      
                 </asp:Panel>
                 
                 
	           <asp:Panel ID="mis_mi_show" runat="server">
                <br />
                 <div style="float:left;border:1px solid #1664f5;overflow:hidden;">
                  <!--左小部分-->
                  <div class="up_right">
                     <ul>
			         <li style="width:100px;padding:0 5px;"><p><a href="client_management.aspx">返回列表</a></p></li>
                     </ul>
                  </div>
  	              <div class="up_left">
                    <ul>
                        <li style="width:90px;padding:0 10px;"><p><a href="#"><asp:Label ID="mybl" runat = "server" Text=""></asp:Label></a></p></li>
                    </ul>
  	              </div>
                 
                 
                    
                 </div>  
               

                <!--内容-->   
                <div class="divcss5">
                    <div style="float:left;width:48%;">       
                    <!--table列表显示内容-->
                        <table style="width:100%;" class="tableeditor2" >
        			          <tr>
                                  <td class="tdll" colspan="11">
                                      <div class=" mytable tablewidth" style="width:100%;">
                                          <div class="wz_red">基本信息</div>
                                      </div>   
                                  </td>
        			          </tr>
					          <tr>
        			            <td class="tdll">客户编码</td>
    				            <td class="tdrr" > 
    				                <asp:TextBox ID="cid" runat="server" Enabled = "false"></asp:TextBox>
    				                <asp:TextBox ID="cid_hide" runat="server" Enabled = "false" Visible="false"></asp:TextBox>
	                            </td>
					            <td class="tdll">客户名称</td>
    				            <td class="tdrr" colspan="9"> <asp:TextBox ID="cName" runat="server"></asp:TextBox></td>
					          </tr>
					          
					           <tr>
        			            <td class="tdll">公司名称</td>
    				            <td class="tdrr" colspan="4"> <asp:TextBox ID="cCompanyname" runat="server" style="width:96%;"></asp:TextBox></td>
    				            
					            <td class="tdll">客户地址</td>
    				            <td class="tdrr" colspan="6"> <asp:TextBox ID="cAddress" runat="server" style="width:96%;"></asp:TextBox></td>
					          </tr>
        			          
					          
					          
					          <tr>
        			            <td class="tdll">客户类型</td>
                              <td class="tdrr" colspan="4" style="width:300px !important;"> 
                                <asp:DropDownList id="client_property" runat="server" style="width:98% !important;" BackColor="White">  
                                </asp:DropDownList>
                              </td>
					            <td class="tdll">客户分组</td>
    				            <td class="tdrr" colspan="4" style="width:300px !important;"> 
                                <asp:DropDownList id="client_group" runat="server" style="width:98% !important;" BackColor="White">  
                                </asp:DropDownList>
                                                                   
                               </td>
					          </tr>
					          
					          <tr>
        			            
					            <td class="tdll">投诉情况</td>
                              <td class="tdrr" colspan="4" style="width:300px !important;"> 
                                <asp:DropDownList id="complain_level" runat="server" style="width:98% !important;" BackColor="White">  
                                </asp:DropDownList>
                              </td>
					          </tr>
					         
					          <tr>
					            <td class="tdll">地区</td>
    				            <td class="tdrr" colspan="4"> <asp:TextBox ID="cArea" runat="server" Enabled = "false"></asp:TextBox></td>
					            <td class="tdll">城市</td>
    				            <td class="tdrr" colspan="4"> <asp:TextBox ID="city_all_name" runat="server" Enabled = "false"></asp:TextBox></td>
					           
					          </tr>
					          <tr>
					            <td class="tdll">联系人</td>
    				            <td class="tdrr" colspan="4"> <asp:TextBox ID="cLinkman" runat="server"></asp:TextBox></td>
					            <td class="tdll">性别</td>
    				            <td class="tdrr" > <asp:TextBox ID="lxrxb" runat="server" Enabled = "false"></asp:TextBox></td>
					            <td class="tdll">年龄</td>
    				            <td class="tdrr" > <asp:TextBox ID="lxrage" runat="server" Enabled = "false"></asp:TextBox></td>
					            <td class="tdll">生肖</td>
    				            <td class="tdrr"> <asp:TextBox ID="xhsx" runat="server" Enabled = "false"></asp:TextBox></td>
					          </tr>
					          <tr>
					            <td class="tdll">联系方式1</td>
    				            <td class="tdrr" colspan="4"> <asp:TextBox ID="cTel" runat="server" Enabled = "false"></asp:TextBox></td>
					            <td class="tdll">联系方式2</td>
    				            <td class="tdrr" colspan="4"> <asp:TextBox ID="cFax" runat="server" Enabled = "false"></asp:TextBox></td>
					           
					          </tr>
					          <tr>
					            <td class="tdll">身份证号</td>
    				            <td class="tdrr" colspan="4"> <asp:TextBox ID="cid_card" runat="server" Enabled = "false"></asp:TextBox></td>
					            <td class="tdll">邮箱地址</td>
    				            <td class="tdrr" colspan="4"> <asp:TextBox ID="cEmail" runat="server" Enabled = "false"></asp:TextBox></td>
					          </tr>
					          
					          <tr>
					            <td class="tdll">电话</td>
    				            <td class="tdrr" colspan="4"> <asp:TextBox ID="phone1" runat="server" Enabled = "false"></asp:TextBox></td>
					            <td class="tdll">传真</td>
    				            <td class="tdrr" colspan="4"> <asp:TextBox ID="phone2" runat="server" Enabled = "false"></asp:TextBox></td>
					          </tr>
					          
					          <tr>
    					        <td class="tdll">网站</td>
    				            <td class="tdrr" colspan="4"> <asp:TextBox ID="cHomepage" runat="server"></asp:TextBox></td>
    				            <td class="tdll">备忘</td>
                                <td class="tdll" colspan="4" rowspan="4"> <asp:TextBox TextMode="MultiLine" Height="125px" ID="cRemark" runat="server"></asp:TextBox></td>
        			          </tr>
        			          
					          <tr>
        					        <td class="tdll">淘宝ID（旺旺）</td>
    				                <td class="tdrr" style="width:300px !important;" colspan="4">                                                      
    				                  <asp:TextBox ID="cType" runat="server"></asp:TextBox>
                                    </td>    				      
					          </tr>
					           <tr>
					            <td class="tdll">网店名称</td>
    				            <td class="tdrr" colspan="4"> <asp:TextBox ID="weixin_group" runat="server"></asp:TextBox></td>
					          </tr>
					          <tr>
					          <td class="tdll">失效原因</td>
    				            <td class="tdrr" colspan="4"> <asp:TextBox ID="loss_reason" runat="server" Enabled = "false"></asp:TextBox></td>
					          </tr>
					           <tr>
					            <td class="tdll">失效时间</td>
    				            <td class="tdrr" colspan="4"> <asp:TextBox ID="loss_time" runat="server" Enabled = "false"></asp:TextBox></td>
					          
					          </tr>
					          <tr>
        			  
                          <td class="tdll">首次联系时间</td>
    				            <td class="tdrr" colspan="4"> <asp:TextBox ID="input_time" runat="server" Enabled = "false" ></asp:TextBox></td>
					          
					          
					          </tr>
					          <tr>
					          <td class="tdll">录入人</td>
    				            <td class="tdrr" colspan="4"> <asp:TextBox ID="input_name" runat="server" Enabled = "false"></asp:TextBox></td>
					          
					            
					          </tr>
					          <tr>
					          <td class="tdll">状态</td>
    				            <td class="tdrr" colspan="4"> <asp:TextBox ID="client_status" runat="server" Enabled = "false"></asp:TextBox></td>
					           
					            
					          </tr>
					          <tr>
                              <td class="tdll" >录入时间</td>
    				            <td class="tdrr" colspan="4"> <asp:TextBox ID="registration_time" runat="server"></asp:TextBox></td>
					      </tr>

					       <tr>
        			            <td class="tdll">公司规模</td>
                              <td class="tdrr" colspan="4" style="width:300px !important;"> 
                                <asp:DropDownList id="client_size" runat="server" style="width:98% !important;" BackColor="White">  
                                </asp:DropDownList>
                              </td>
					      </tr>
					      <tr>
        			            <td class="tdll">主要运营平台</td>
                              <td class="tdrr" colspan="4" style="width:300px !important;"> 
                                <asp:DropDownList id="client_operation" runat="server" style="width:98% !important;" BackColor="White">  
                                </asp:DropDownList>
                              </td>
					     </tr>
					     <tr>
        			            <td class="tdll">公司预算</td>
                              <td class="tdrr" colspan="4" style="width:300px !important;"> 
                                <asp:DropDownList id="client_finances" runat="server" style="width:98% !important;" BackColor="White">  
                                </asp:DropDownList>
                             </td>
					      </tr>
					      <tr>
        			            <td class="tdll">行业</td>
                              <td class="tdrr" colspan="4" style="width:300px !important;"> 
                                <asp:DropDownList id="industry" runat="server" style="width:98% !important;" BackColor="White">  
                                </asp:DropDownList>
                             </td>
					     </tr>
					          
                        </table>  
                        <!--table列表显示内容-->
                    </div>
                    
                     <div style="float:right;width:48%;">   
                    <!--table列表显示内容-->
                        <table style="width:100%;" class="tableeditor2" >
        			          <tr>
                                  <td class="tdll" colspan="11">
                                      <div class=" mytable tablewidth" style="width:100%;">
                                          <div class="wz_red">图片</div>
                                      </div>   
                                  </td>
        			          </tr>
        			          
        			           <tr>
                      <td  colspan = '4'>
                      <div style="width:100%; height:auto; float:left;">
                      
                      
                       <iframe src="../client/client_upfile_list.aspx?client_id=<%=client_id%>" width="100%" height="320px" marginwidth="0" marginheight="0" vspace="0" hspace="0" align="middle" frameborder="0" scrolling="auto" noresize></iframe>
                      </div>
                      
                      </td>
                      
                      </tr>
        			           <tr>
                                  <td class="tdll" colspan="11">
                                      <div class=" mytable tablewidth" style="width:100%;">
                                          <div class="wz_red">附件</div>
                                      </div>   
                                  </td>
        			          </tr>
        			          
        			           <tr>
                      <td  colspan = '4'>
                      <div style="width:300px; height:500px; float:left;">
                       <iframe src="../client/client_information_upfile_list.aspx?client_id=<%=client_id%>" width="100%" height="500px" marginwidth="0" marginheight="0" vspace="0" hspace="0" align="middle" frameborder="0" scrolling="auto" noresize></iframe>
                      </div>
                      
                      </td>
                      
                      </tr>
                        </table>  
                        <!--table列表显示内容-->
                    </div>
                    
                
                <br />
                <div   style="width:98%;text-align:center;margin: 10px auto;overflow:hidden;" >
                    <asp:Button id="btn_save" visible="false" class="butn" runat="server"  Text="保存"  onclick="btn_save_Click"></asp:Button>
                </div>
               
               
                <!--隐藏域内容-->
                </div>
                
	           </asp:Panel>
