/*
 * Builds an ordering page for the client named by the now_openid and client_code query parameters.
 * Page_Load rejects a request missing either parameter and sends the client to a separate page
 * when a system setting turns on online payment. Otherwise it copies the parameters into hidden
 * fields and calls builder methods in order. Each builder queries the database through DbConn and
 * writes HTML into a protected string field or a server control for the markup to render.
 * get_weixin_group must run before get_product_top_content, which reads weixin_group for group
 * pricing. Left and Right trim the leading and trailing commas of the comma-separated lists read
 * from the database.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;


public partial class MIS_new_drp_weixin_out_order_product_add : System.Web.UI.Page 
{
	/// <summary>
	/// slide_li and slide_pic are built together by get_pic, one numbered list item and one image
	/// list item for each non-empty picture, so their counts always match.
	/// </summary>
	protected string slide_li = "";
	protected string slide_pic = "";
	
	/// <summary>
	/// Receives the category grid markup produced by get_table_info; empty when no category rows
	/// come back.
	/// </summary>
	protected string product_sort_pic = "";
	
	
    protected string AppID = "";
	protected string AppSecret = "";
	protected string Muban = "";
	protected string now_openid = "";
	protected string client_code = "";
	
	/// <summary>
	/// The client's comma-separated group list with its outer commas trimmed;
	/// get_product_top_content reads this field, so it must be filled first.
	/// </summary>
	protected string weixin_group = "";
    protected string sales_promotion = "";
    protected string product_top_content = "";

    /// <summary>
    /// Short id of the currently selected category; get_table_info compares it with each category's
    /// Y_shortInterID to highlight the match.
    /// </summary>
    protected string sort_inner_id = "";
    protected string search_value = "";

    /// <summary>
    /// Validates the parameters, may redirect, stores the values in hidden fields, then fills the
    /// carousel, category grid, promotion notice and pinned products, in that order.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        FilterWordNameSpace.FilterWord fw = new FilterWordNameSpace.FilterWord();
	
		// now_openid is taken without GetFilterWord, unlike the other three parameters; it is
		// URL-encoded only where it goes into product detail links.
		now_openid = Request.QueryString["now_openid"];
		client_code = fw.GetFilterWord(Request.QueryString["client_code"]);


        sort_inner_id = fw.GetFilterWord(Request.QueryString["sort_inner_id"]);
        search_value = fw.GetFilterWord(Request.QueryString["search_value"]);

			
	    // Appending "CS" makes a null and an empty string both equal "CS", so this rejects a
	    // parameter that is absent or blank; the same idiom marks empty values throughout the
	    // page.
	    if (now_openid + "CS" == "CS" || client_code + "CS" == "CS")
	    {
	        HtmEndNameSpace.HtmEnd he = new HtmEndNameSpace.HtmEnd();
	        he.GetAlert("openId||clientCode参数认证错误，请退出重试！");
	        // Response.End ends the request, and the return keeps the rest of Page_Load from
	        // running either way.
	        Response.End();
	        return;
	    }
	    else {
            AllAroundinfoNameSpace.AllAroundinfo aa_info = new AllAroundinfoNameSpace.AllAroundinfo();
            //判断系统是否开启在线支付
            string is_open_weixin_pay = aa_info.Get_allaroundinfo(100245, 0);
            // When the setting reads "是", the request goes to the _03 page carrying only openid
            // and client code; sort_inner_id and search_value are not passed on.
            if (is_open_weixin_pay == "是")
            {
                Response.Redirect("weixin_out_order_product_add_03.aspx?now_openid=" + now_openid + "&client_code=" + client_code);
                return;
            }
        }

        // Hidden fields carry the four values into the rendered form so they come back with the
        // next request.
        nowOpenid.Value = now_openid;
        clientCode.Value = client_code;

        sortInnerId.Value = sort_inner_id;
        searchValue.Value = search_value;
	
	
		// Loaded into the field here because get_product_top_content reads weixin_group rather
		// than taking it as a parameter.
		weixin_group = get_weixin_group();
	
		get_table_info();
		get_pic();
		get_sales_promotion();
		
		// The area code comes back with its outer commas trimmed, which lets
		// get_product_top_content wrap it as ",code," inside a LIKE pattern.
		string client_area = get_client_area();
		get_product_top_content(client_area);
	}



	/// <summary>
	/// Builds the category grid from visible top-level categories: a leading "全部" (all) cell, then
	/// one clickable cell per category that calls change_sort with its short id, four cells to a
	/// table row.
	/// </summary>
	private void get_table_info() {
	    //菜单信息
        string menuString = "";
        string sort_sql = "";
        sort_sql = "select id,Y_InterID,Y_shortInterID,y_fullname,y_shortname,content_ntext_0,y_showing from scm_product_sort";
        // Only undeleted, in-use, level-1 rows of item class 02 whose y_showing is '0', null or
        // empty are listed, in Y_sort order.
        sort_sql += " where Y_Deleted='0' and Y_Using='0' and Y_ItemClassID='02' and Y_Level=1 and (y_showing='0' or y_showing is null or y_showing='') order by Y_sort asc";
        DbConnNameSpace.DbConn db_conn_sort = new DbConnNameSpace.DbConn();
        DataSet MyDs_sort = db_conn_sort.GetDataSet(sort_sql, "menuTable");
        DataTable dt_sort = MyDs_sort.Tables["menuTable"];
        if (dt_sort != null && dt_sort.Rows.Count > 0)
        {
    		// sort_ii counts the cells in the current row; it starts at 1 because the "全部" cell
    		// already fills the first slot. With five categories: all, c1, c2, c3 close the first
    		// row, then c4 and c5 form a second row closed after the last category.
    		int sort_ii=1;
    		menuString += "<td width=\"25%\" align=\"center\" onclick=\"javascript:change_sort('all');\"><img style=\"line-height: 32px;height: 50px;width: 50px;border-radius:50%;\" src=\"images/All-128.png\" alt=\"\" /><br><h4>全部</h4></td>";
            for (int i = 0; i < dt_sort.Rows.Count; i++)
            {
                int ii_sort = i + 1;
		        string sort_Y_InterID = dt_sort.Rows[i]["Y_InterID"].ToString();
		        string sort_shortInterID = dt_sort.Rows[i]["Y_shortInterID"].ToString();
		        string sort_shortname = dt_sort.Rows[i]["y_shortname"].ToString();
                string sort_pic = dt_sort.Rows[i]["content_ntext_0"].ToString();
                string sort_pic_url = "/mis/images/notfound.gif";
                // A category with an empty picture name gets the notfound.gif placeholder instead
                // of an upload path.
                if (sort_pic + "CS" != "CS")
                {
			        sort_pic_url = "/Files/upload/image/" + sort_pic;
                }else{
			        sort_pic_url = "/mis/images/notfound.gif";
                }
                // sort_ii is 0 only right after a reset, which happens just after a full row
                // closes, so this opens the next row.
                if (sort_ii == 0 || sort_ii % 4 == 0) {
        			menuString += "<tr>";
                }
                
                string sort_shortname_format = "";
                // The selected category's name is drawn in blue; appending "CS" to both sides
                // treats null and empty alike when comparing.
                if (sort_inner_id + "CS" == sort_shortInterID + "CS") {
				    sort_shortname_format += "<h4><font color=\"#00a1ea\">" + sort_shortname + "</font></h4></a>";
                }else{
				    sort_shortname_format += "<h4>" + sort_shortname + "</h4></a>";
                }
		        menuString += "<td width=\"25%\" align=\"center\" onclick=\"javascript:change_sort('" + sort_shortInterID + "');\"><img style=\"line-height: 32px;height: 50px;width: 50px;border-radius:50%;\" src=\"" + sort_pic_url + "\" alt=\"\" /><br>" + sort_shortname_format + "</td>";
                sort_ii ++;
                // Closes the row after its fourth cell or after the final category (ii_sort equal
                // to the row count), so a part-filled last row is still closed.
                if (sort_ii == 0 || sort_ii % 4 == 0 || (ii_sort - dt_sort.Rows.Count == 0)) {
        			menuString += "</tr>";
                }
                if (sort_ii % 4 == 0 && sort_ii > 0) {
                    sort_ii = 0;
                }
            }
        }
        product_sort_pic = menuString;
		
	}



	/// <summary>
	/// Collects up to ten carousel pictures from the setup rows frist_pic_1 through frist_pic_10
	/// and appends their markup to slide_li and slide_pic.
	/// </summary>
	private void get_pic() {
        // Ordering is by the text of menu_name, so frist_pic_10 sorts right after frist_pic_1 and
        // before frist_pic_2.
        string _sql = "SELECT content_ntext_0 FROM drp_weixin_system_setup where menu_name='frist_pic_1' or menu_name='frist_pic_2' or menu_name='frist_pic_3' or menu_name='frist_pic_4' or menu_name='frist_pic_5' or menu_name='frist_pic_6' or menu_name='frist_pic_7' or menu_name='frist_pic_8' or menu_name='frist_pic_9' or menu_name='frist_pic_10' order by menu_name asc";
        DbConnNameSpace.DbConn db_conn = new DbConnNameSpace.DbConn();
        DataSet MyDs = db_conn.GetDataSet(_sql, "menuTable");
        DataTable dt = MyDs.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            int slide_nu =1;
			for(int j=0;j<dt.Rows.Count;j++){

				string content_ntext_0 = dt.Rows[j]["content_ntext_0"].ToString();
				// Empty entries are skipped without advancing slide_nu, so the slide numbers stay
				// consecutive; if pictures 1 and 3 are set, they are numbered 1 and 2.
				if(content_ntext_0 + "CS" != "CS"){
					string pic_url = "/Files/upload/image/" + content_ntext_0;
					slide_li += "<li class=\"on\">" + slide_nu + "</li>";
					slide_pic += "<li style=\"display: table-cell; vertical-align: top; width: 768px;\"><a href=\"\" target=\"_blank\"><img src=\"" + pic_url + "\" alt=\"\"/></a></li>";
					slide_nu ++ ;
				}
			}
        }
    }
	
	
	//获取优惠通告
	private void get_sales_promotion() {
        // Shows the latest promotion notice: its title goes into top_sales_promotion_title and a
        // plain-text excerpt of its content into top_sales_promotion_content.
        DbConnNameSpace.DbConn db_conn = new DbConnNameSpace.DbConn();
        // Takes only the row with the highest id among notices whose promotion_status is not 4;
        // with no such row, both controls keep their markup defaults.
        string sqlStr = "select top 1 promotion_title,promotion_content from drp_weixin_sales_notice where promotion_status<>4 order by id desc";
        DataSet MyDs = db_conn.GetDataSet(sqlStr, "menuTable");
        DataTable dt = MyDs.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            string promotion_title = dt.Rows[0]["promotion_title"].ToString();

            string promotion_content = dt.Rows[0]["promotion_content"].ToString();
            HtmlToNtextNameSpace.HtmlToNtext htmlOrNtext = new HtmlToNtextNameSpace.HtmlToNtext();
            // The stored content is first converted with GetHtml and then stripped of tags, so the
            // length check below counts visible text.
            promotion_content = htmlOrNtext.GetHtml(promotion_content);

            //去掉html代码
            ClearHtmlNamespace.ClearHtml clearHtmlCode = new ClearHtmlNamespace.ClearHtml();
            promotion_content = clearHtmlCode.GetClearHtml(promotion_content);

            // Content longer than 50 characters is cut to its first 50 plus "..."; an 80-character
            // text becomes 53 characters. Left is safe here because the length is known to exceed
            // 50.
            if (promotion_content.Length > 50) {
                promotion_content = Left(promotion_content, 50) + "...";
            }

            // With an empty title, the placeholder "暂无优惠公告信息" is shown as the title and the
            // content control is not set.
            if (promotion_title + "CS" != "CS")
            {
                sales_promotion = promotion_title;

                //优惠公告
                top_sales_promotion_title.InnerHtml = sales_promotion;

                //优惠内容
                top_sales_promotion_content.InnerHtml = promotion_content;
            }
            else
            {
                sales_promotion = "暂无优惠公告信息";
                top_sales_promotion_title.InnerHtml = sales_promotion;
            }
		}
    }

    /// <summary>
    /// Reads the client's weixin_group list by c_flow_id and removes one leading and one trailing
    /// comma; returns an empty string when the client is not found or the value is empty.
    /// </summary>
    private string get_weixin_group()
    {
        string weixin_group = "";
        // Single quotes in client_code are doubled so the value stays inside the SQL string
        // literal.
        string sqlStr = "select weixin_group from crm_client where c_flow_id='" + client_code.Replace("'", "''") + "'";
        DbConnNameSpace.DbConn db_conn = new DbConnNameSpace.DbConn();
        DataSet MyDs = db_conn.GetDataSet(sqlStr, "menuTable");
        DataTable dt = MyDs.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            string content_ntext_01 = dt.Rows[0]["weixin_group"].ToString();
            if (content_ntext_01 + "CS" != "CS")
            {
                weixin_group = content_ntext_01;
            }
        }
        // Trimming example: ",G1,G2," becomes "G1,G2". A value of just "," becomes an empty
        // string, and Left and Right then return empty strings for it.
        if (weixin_group + "CS" != "CS")
        {
            if (Left(weixin_group, 1) == ",")
            {
                weixin_group = Right(weixin_group, weixin_group.Length - 1);
            }
            if (Right(weixin_group, 1) == ",")
            {
                weixin_group = Left(weixin_group, weixin_group.Length - 1);
            }
        }
        return weixin_group;
    }


    /// <summary>
    /// Same lookup and comma trimming as get_weixin_group, applied to the client's cArea_all_code.
    /// </summary>
    private string get_client_area()
    {
        string client_area = "";
        string sqlStr = "select cArea_all_code from crm_client where c_flow_id='" + client_code.Replace("'", "''") + "'";
        DbConnNameSpace.DbConn db_conn = new DbConnNameSpace.DbConn();
        DataSet MyDs = db_conn.GetDataSet(sqlStr, "menuTable");
        DataTable dt = MyDs.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            string cArea_all_code_01 = dt.Rows[0]["cArea_all_code"].ToString();
            if (cArea_all_code_01 + "CS" != "CS")
            {
                client_area = cArea_all_code_01;
            }
        }
        if (client_area + "CS" != "CS")
        {
            if (Left(client_area, 1) == ",")
            {
                client_area = Right(client_area, client_area.Length - 1);
            }
            if (Right(client_area, 1) == ",")
            {
                client_area = Left(client_area, client_area.Length - 1);
            }
        }
        return client_area;
    }
	
	
	//获取置顶商品
    private void get_product_top_content(string client_area_all_code)
    {
		// Builds the pinned-product list: one block per pinned product with image link, name,
		// price, promotion remark, quantity controls and hidden inputs, and records all their ids
		// in the all_product_top_id hidden field.
		ZeroFormatNamespace.ZeroFormat zf = new ZeroFormatNamespace.ZeroFormat();
        string product_top_content_html = "";

		//获取置顶商品
        DbConnNameSpace.DbConn db_product_top = new DbConnNameSpace.DbConn();

        // The RIGHT OUTER JOIN keeps every row of drp_weixin_product_top. The WHERE clause drops a
        // product when its category's content_ntext_1 contains ",area," or its content_ntext_2
        // contains ",client_code,". For example, content_ntext_1 ",A01,A02," with area A01 matches
        // '%,A01,%', so the product is excluded.
        string sql = "SELECT scm_product_list.id, scm_product_list.product_sort, scm_product_list.sort_inner_id, scm_product_list.product_code, scm_product_list.product_name, scm_product_list.buildup_materiel, "
        + " scm_product_list.client_product_code, scm_product_list.assist_info, scm_product_list.product_spec, scm_product_list.product_unit, scm_product_list.out_product_name, scm_product_list.reference_cost_price, scm_product_list.product_model, scm_product_list.reference_sale_price,"
        + " drp_weixin_product_list.content_0, drp_weixin_product_list.content_1, drp_weixin_product_list.content_2, drp_weixin_product_list.content_3, drp_weixin_product_list.content_ntext_0, drp_weixin_product_list.content_ntext_1, drp_weixin_product_list.content_ntext_2, scm_product_sort.Y_InterID,scm_product_sort.content_ntext_1 as sort_content_ntext_1,scm_product_sort.content_ntext_2 as sort_content_ntext_2"
        + ",drp_weixin_product_list.promotion_remark,drp_weixin_product_list.promotion_type,drp_weixin_product_list.promotion_sale_quantity,drp_weixin_product_list.promotion_product_code,drp_weixin_product_list.promotion_product_name,drp_weixin_product_list.promotion_quantity"
        + " FROM scm_product_list RIGHT OUTER JOIN"
        + " drp_weixin_product_top ON scm_product_list.product_code = drp_weixin_product_top.product_code LEFT OUTER JOIN"
        + " drp_weixin_product_list ON scm_product_list.product_code = drp_weixin_product_list.product_code LEFT OUTER JOIN"
        + " scm_product_sort ON scm_product_list.sort_inner_id = scm_product_sort.Y_shortInterID"
        + " where (((scm_product_sort.content_ntext_1 is null) or (scm_product_sort.content_ntext_1 not like '%," + client_area_all_code + ",%')) and ((scm_product_sort.content_ntext_2 is null) or (scm_product_sort.content_ntext_2 not like '%," + client_code.Replace("'", "''") + ",%')))";

        DataSet MyDs = db_product_top.GetDataSet(sql, "menuTable");
        DataTable dt = MyDs.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            string all_product_top_id_txt = "";
        
            for (int ii = 0; ii < dt.Rows.Count; ii++)
            {
                
                string product_id_01 = dt.Rows[ii]["id"].ToString();
                // Each id is prefixed with a comma, giving ",3,7,9" for three rows; the leading
                // comma is removed after the loop.
                all_product_top_id_txt += "," + product_id_01;
                
                string product_code_01 = dt.Rows[ii]["product_code"].ToString();
                
                string content_3_01 = dt.Rows[ii]["content_3"].ToString();
                
                string product_name_01 = dt.Rows[ii]["product_name"].ToString();
                
                string product_spec_01 = dt.Rows[ii]["product_spec"].ToString();
                
                string product_unit_01 = dt.Rows[ii]["product_unit"].ToString();
                
                string assist_info_01 = dt.Rows[ii]["assist_info"].ToString();
                
                string out_product_name_01 = dt.Rows[ii]["out_product_name"].ToString();
                // A non-empty out_product_name replaces product_name as the displayed name.
                if (out_product_name_01 + "CS" != "CS")
                {
                    product_name_01 = out_product_name_01;
                }
				

                string promotion_remark_01 = dt.Rows[ii]["promotion_remark"].ToString();
                string promotion_type_01 = dt.Rows[ii]["promotion_type"].ToString();
                string promotion_sale_quantity_01 = dt.Rows[ii]["promotion_sale_quantity"].ToString();
                string promotion_product_code_01 = dt.Rows[ii]["promotion_product_code"].ToString();
                string promotion_product_name_01 = dt.Rows[ii]["promotion_product_name"].ToString();
                string promotion_quantity_01 = dt.Rows[ii]["promotion_quantity"].ToString();


				// The reference sale price, passed through GetZeroFormat, is the default price; a
				// group price found below replaces it.
				string product_price_01 = zf.GetZeroFormat(dt.Rows[ii]["reference_sale_price"].ToString());
				
                // Group pricing only applies when the client has a group list.
                if (weixin_group + "CS" != "CS")
                {
					
	                string client_code_group = weixin_group;
                    if (client_code_group + "CS" != "CS")
                    {
                        if (Left(client_code_group, 1) == ",")
                        {
                            client_code_group = Right(client_code_group, client_code_group.Length - 1);
                        }
                        if (Right(client_code_group, 1) == ",")
                        {
                            client_code_group = Left(client_code_group, client_code_group.Length - 1);
                        }
                    }
					
                    // Replace turns the list into OR terms: "G1,G2" yields weixin_group='G1' or
                    // weixin_group='G2'.
                    string sqlStr = "select weixin_product_price from drp_weixin_product_price where product_code='" + product_code_01 + "' and (weixin_group='" + client_code_group.Replace(",", "' or weixin_group='") + "')";
                    DataSet MyDs_price = db_product_top.GetDataSet(sqlStr, "priceTable");
                    DataTable dt_price = MyDs_price.Tables["priceTable"];
                    if (dt_price != null && dt_price.Rows.Count > 0)
                    {
						// When several groups have a price, the first returned row is used.
						product_price_01 = zf.GetZeroFormat(dt_price.Rows[0]["weixin_product_price"].ToString());
                    }
                }
				

                // Every element id is suffixed with the product id, which the inline handlers such
                // as min_num, add_num and change_num pass to client script.
                product_top_content_html += "<div class=\"ub ub-ac\" style=\"margin-right: -15px;margin-left: -15px;border-bottom: 1px solid;border-color: #BABABA;background-color: white;min-height: 3em;\" id=\"product_" + product_id_01 + "\">";
                product_top_content_html += "<div class=\"ub ub-ac\" style=\"width:100%;padding: 0.5em 0.3em 0.5em 0.3em; min-height: 3em;font-size: 1em;color:#000000;text-align: center;\" id=\"product_btn_" + product_id_01 + "\">";




                product_top_content_html += "<table width=\"100%\" height=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">";
                product_top_content_html += "<tr><td align=\"center\" rowspan=\"5\" style=\"padding-left:0.5em;padding-right:0.5em;\"><a href=\"weixin_out_order_product_content.aspx?product_code=" + product_code_01 + "&now_openid=" + HttpUtility.UrlEncode(now_openid) + "&client_code=" + client_code + "\"><img border=\"0\" src=\"/Files/upload/image/" + content_3_01 + "\" style=\"margin: auto; width: 7em;border-radius:5px;\" align=\"absmiddle\" id=\"product_img_" + product_id_01 + "\"></a></td><td align=\"left\" style=\"height:2em;padding-right:0.3em;\" colspan=\"2\">" + product_name_01 + "&nbsp;&nbsp;<span style=\"font-size:0.8em;\">" + product_spec_01 + "</span>&nbsp;&nbsp;<span style=\"color:#00a1ea;font-size:0.8em;\">" + assist_info_01 + "</span></td></tr>";
                product_top_content_html += "<tr><td align=\"left\" style=\"width:75%;height:1em;padding-top:0.3em;padding-right:0.3em;\"><span style=\"color:#CE0000;\">￥" + product_price_01 + "</span></td><td style=\"width:25%;\" align=\"center\"><div style=\"border-bottom: 1px solid;border-color: #CE0000;background-color:#CE0000;height:1.0em;width:2em;color:#FFFFFF;border-radius:0.3em;text-align:center;\"><div style=\"font-size:0.8em;margin-bottom:0.1em;margin-bottom:0.1em;margin-top:0.1em;\">置顶</div></div></td></tr>";
                product_top_content_html += "<tr><td align=\"left\" style=\"height:1em;padding-right:0.3em;\" colspan=\"2\"><span style=\"color:#FF3333;font-size:0.8em;\">" + promotion_remark_01 + "</span></tr>";
                // The count box starts at 0, and its onchange resets a non-numeric, empty or
                // negative value to 0 before calling change_num. The hidden inputs name each field
                // with the product-id suffix so the code, price, unit and promotion values are
                // posted with the form.
                product_top_content_html += "<tr><td align=\"left\" style=\"height:1em;padding-top:0.3em;padding-right:0.3em;\" colspan=\"2\"><div style=\"display:inline-block;\"><label >数量：</label><a onclick=\"javascript:min_num('" + product_id_01 + "');\" class=\"minus\" style=\"border: 1.5px solid #AAAAAA; display: inline-block; padding: 4px 10px; margin: 0px 10px 5px 0px; position: relative; width: 2em; text-align: center; height: 2em; vertical-align: middle; background: url(common/images/addIcon.png) 50% 50% / auto 600% no-repeat;border-radius:5px;\"></a><input type=\"text\" class=\"count\" value=\"0\" id=\"prodCount_" + product_id_01 + "\" style=\"margin: 0px 10px 5px 0px; border: 1.5px solid #AAAAAA;height: 2em; width: 4em;text-align: center;vertical-align: middle; -webkit-appearance: none;border-radius:5px;\" onchange=\"javascript:if(!isnumeric(this.value,0)){this.value=0};if(this.value=='' || this.value<0){this.value=0;};change_num('" + product_id_01 + "');\"/><a onclick=\"javascript:add_num('" + product_id_01 + "');\" class=\"add\" style=\"border: 1.5px solid #AAAAAA; display: inline-block; padding: 4px 10px; margin: 0px 10px 5px 0px; position: relative; width: 2em; text-align: center; height: 2em; vertical-align: middle; background: url(common/images/addIcon.png) 50% 90% / auto 600% no-repeat;border-radius:5px;\"></a></div><input type=\"hidden\" name=\"product_code_" + product_id_01 + "\" id=\"product_code_" + product_id_01 + "\" value=\"" + product_code_01 + "\"><input type=\"hidden\" name=\"product_id_" + product_id_01 + "\" id=\"product_id_" + product_id_01 + "\" value=\"" + product_id_01 + "\"><input type=\"hidden\" name=\"promotion_type_" + product_id_01 + "\" id=\"promotion_type_" + product_id_01 + "\" value=\"" + promotion_type_01 + "\"><input type=\"hidden\" name=\"promotion_sale_quantity_" + product_id_01 + "\" id=\"promotion_sale_quantity_" + product_id_01 + "\" value=\"" + promotion_sale_quantity_01 + "\"><input type=\"hidden\" name=\"promotion_product_code_" + product_id_01 + "\" id=\"promotion_product_code_" + product_id_01 + "\" value=\"" + promotion_product_code_01 + "\"><input type=\"hidden\" name=\"promotion_product_name_" + product_id_01 + "\" id=\"promotion_product_name_" + product_id_01 + "\" value=\"" + promotion_product_name_01 + "\"><input type=\"hidden\" name=\"promotion_quantity_" + product_id_01 + "\" id=\"promotion_quantity_" + product_id_01 + "\" value=\"" + promotion_quantity_01 + "\"><input type=\"hidden\" name=\"product_unit_" + product_id_01 + "\" id=\"product_unit_" + product_id_01 + "\" value=\"" + product_unit_01 + "\"><input type=\"hidden\" name=\"product_price_" + product_id_01 + "\" id=\"product_price_" + product_id_01 + "\" value=\"" + product_price_01 + "\"></td></tr>";
                // A hidden row holding an empty promotion span, addressed by id product_tr_ and
                // promotion_span_ plus the product id.
                product_top_content_html += "<tr style=\"display:none;\" id=\"product_tr_" + product_id_01 + "\"><td align=\"left\" style=\"height:1em;padding-right:0.3em;\" colspan=\"2\"><span style=\"color:#00a1ea;font-size:0.8em;\" id=\"promotion_span_" + product_id_01 + "\">&nbsp;</span></tr>";

                product_top_content_html += "</table>";
                product_top_content_html += "</div></div>";


            }
            // The leading comma from the loop is stripped, so ",3,7,9" becomes "3,7,9".
            if (all_product_top_id_txt + "CS" != "CS")
            {
        
                if (Left(all_product_top_id_txt, 1) == ",")
                {
                    all_product_top_id_txt = Right(all_product_top_id_txt, all_product_top_id_txt.Length - 1);
                }
                if (Right(all_product_top_id_txt, 1) == ",")
                {
                    all_product_top_id_txt = Left(all_product_top_id_txt, all_product_top_id_txt.Length - 1);
                }
                // all_product_top_id is only assigned when pinned products were found; otherwise
                // it keeps its markup value.
                all_product_top_id.Value = all_product_top_id_txt;
            }
        
        }
        // Assigned even when the query returns no rows, leaving product_top_content empty.
        product_top_content = product_top_content_html;
    }
	
	/// <summary>
	/// 取字符串左侧字符
	/// </summary>
	/// <param name="param">原字符串</param>
	/// <param name="length">截取长度</param>
	/// <returns>左侧字符</returns>
	private string Left(string param, int length)
	{
	    //参数检查:为空则返回空串
        string result = "";
	    // An empty string returns an empty string. length must not exceed param.Length, since
	    // Substring throws otherwise, and a null param throws when Length is read.
	    if(param.Length>0){
		    //截取子字符串
		    result=param.Substring(0,length);
	    }
		return result;
	}
		
	/// <summary>
	/// 取字符串右侧字符
	/// </summary>
	/// <param name="param">原字符串</param>
	/// <param name="length">截取长度</param>
	/// <returns>右侧字符</returns>
	private string Right(string param, int length)
	{
	    //参数检查:为空则返回空串
	    string result = "";
	    // Returns the last length characters: Right(",G1", 2) gives "G1". An empty string returns
	    // an empty string, and length must not exceed param.Length.
	    if(param.Length>0){
		    //截取子字符串
		    result=param.Substring(param.Length-length,length);
		    
	    }
		return result;
	}






}
