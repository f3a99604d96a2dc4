-- 网站用到的表（T-SQL），只含页面SQL用到的列
-- 由页面（主线副本）与 App_Code 辅助类中的 SQL 整理而来；编号为页面所在目录号

-- 全局设置 all_around_information：helper AllAroundinfo, CellPopedom (100186), 005 010 025 026 039 043 048 052 060 067 071 081 090 093 104 105 (Get_allaroundinfo), 001 weixin_redirect, 002 weixin_product_list_redirect, 016 asp_send_weixin_deliver, 017 send_weixin_notice, 055 index, 093 ajax_weixin_out_order_submit_save, 103 asp_send_weixin, 105 weixin_out_order_product_add_redirect
CREATE TABLE all_around_information (
  interid int NOT NULL PRIMARY KEY,
  info_content_0 nvarchar(4000),
  info_content_1 nvarchar(4000),
  info_content_2 nvarchar(4000),
  info_content_3 nvarchar(4000),
  info_content_4 nvarchar(4000),
  info_content_0_bak nvarchar(4000)
);

-- all_personal_value：005 client_trace_log_add
CREATE TABLE all_personal_value (
  info_code nvarchar(50),
  username nvarchar(200),
  M_value nvarchar(4000)
);

-- cdm_base_inf：004 client_trace_plan_add, 005 client_trace_log_add, 007 iframe_client_management_weixin_group, 012 client_use_management, 015 client_contact_birthday, 025 client_trace_plan_finish, 026 about_setup, 030 client_add, 043 client_trace_follow_up_feedback, 048 client_info_edit_base, 059 client_info_view_visit, 067 client_apply_check, 071 sales_promotion_notice_edit, 072 client_trace_plan_add_info, 073 client_trace_log_edit, 075 iframe_client_management_weixin_group_delete, 076 client_share_management, 079 client_management, 080 iframe_client_management_weixin_group_save, 081 sales_promotion_notice_inf, 087 client_trace_follow_up, 089 product_list_inf_edit, 095 client_management_weixin_group_delete_band, 101 client_contact_management, 102 client_view
CREATE TABLE cdm_base_inf (
  id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  sort_content_name nvarchar(200),
  sort_id nvarchar(50),
  sort_level int,
  sort_number int,
  template_content3 nvarchar(4000),
  template_content5 nvarchar(4000),
  state int,
  template_content nvarchar(4000),
  sort_name nvarchar(200)
);

-- cdm_client_contact_inf：002 weixin_product_list_redirect, 005 client_trace_log_add, 008 ajax_weixin_out_order_list_content, 015 client_contact_birthday, 017 send_weixin_notice, 029 weixin_sales_promotion_content, 045 client_contact_edit, 047 weixin_client_inf, 061 iframe_client_apply_delete, 065 client_info_add_contact, 067 client_apply_check, 068 client_info_edit_contact, 072 client_trace_plan_add_info, 073 client_trace_log_edit, 074 iframe_client_info_add_contact, 085 weixin_contact_customer_service, 086 iframe_weixin_client_inf_save, 093 ajax_weixin_out_order_submit_save, 101 client_contact_management, 105 weixin_out_order_product_add_redirect
CREATE TABLE cdm_client_contact_inf (
  id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  belong_client_flow_id nvarchar(50),
  contact_weixin_openid nvarchar(50),
  contact_flow_id nvarchar(50),
  contact_name nvarchar(200),
  contact_nick_name nvarchar(200),
  contact_email nvarchar(200),
  contact_status int DEFAULT 1,
  contact_birthday datetime,
  contact_position nvarchar(200),
  contact_dept nvarchar(200),
  contact_tel nvarchar(50),
  contact_mobile nvarchar(50),
  contact_like_smoking nvarchar(50),
  contact_like_drinking nvarchar(50),
  contact_like_tea nvarchar(50),
  contact_drive_license nvarchar(50),
  contact_car nvarchar(50),
  contact_sex nvarchar(50),
  contact_illness nvarchar(50),
  contact_diet nvarchar(50),
  belong_client_name nvarchar(200),
  contact_fax nvarchar(50),
  contact_msn nvarchar(50),
  contact_region nvarchar(50),
  contact_qq nvarchar(50),
  contact_weixin nvarchar(50),
  contact_address nvarchar(4000),
  contact_education nvarchar(50),
  contact_degree nvarchar(50),
  contact_specialty nvarchar(50),
  contact_graduate_school nvarchar(200),
  contact_native_place nvarchar(50),
  contact_nation nvarchar(50),
  contact_height nvarchar(50),
  contact_weight nvarchar(50),
  contact_build nvarchar(50),
  contact_shoe_number nvarchar(50),
  contact_like_smoke_brand nvarchar(200),
  contact_like_wine_type nvarchar(50),
  contact_like_wine_brand nvarchar(200),
  contact_drinking_capacity nvarchar(50),
  contact_like_tea_type nvarchar(50),
  contact_feature nvarchar(4000),
  contact_car_type nvarchar(50),
  contact_car_number nvarchar(50),
  contact_interest_and_speciality nvarchar(4000),
  contact_note nvarchar(4000),
  edit_time datetime,
  editor nvarchar(50),
  editor_name nvarchar(200),
  city_innerid nvarchar(50),
  city_all_code nvarchar(4000),
  city_all_name nvarchar(4000),
  contact_pic nvarchar(4000),
  input_time datetime,
  inputor nvarchar(50),
  inputor_name nvarchar(200),
  contact_main int,
  custom_field_1 nvarchar(4000),
  custom_field_2 nvarchar(4000),
  custom_field_3 nvarchar(4000),
  custom_field_4 nvarchar(4000),
  custom_field_5 nvarchar(4000),
  custom_field_6 nvarchar(4000),
  custom_field_7 nvarchar(4000),
  custom_field_8 nvarchar(4000),
  custom_field_9 nvarchar(4000),
  custom_field_10 nvarchar(4000),
  custom_field_11 nvarchar(4000),
  custom_field_12 nvarchar(4000),
  custom_field_13 nvarchar(4000),
  custom_field_14 nvarchar(4000),
  custom_field_15 nvarchar(4000),
  custom_field_16 nvarchar(4000),
  custom_field_17 nvarchar(4000),
  custom_field_18 nvarchar(4000),
  custom_field_19 nvarchar(4000),
  custom_field_20 nvarchar(4000)
);

-- CRM_area：010 weixin_client_apply
CREATE TABLE CRM_area (
  id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  inner_id nvarchar(50),
  area_all_code nvarchar(4000),
  area_short_name nvarchar(200),
  area_full_name nvarchar(200)
);

-- CRM_client：004 client_trace_plan_add, 005 client_trace_log_add, 007 iframe_client_management_weixin_group, 008 ajax_weixin_out_order_list_content, 011 client_info_edit_legal, 012 client_use_management, 014 client_info_edit_finance, 015 client_contact_birthday, 019 client_share_save, 025 client_trace_plan_finish, 029 weixin_sales_promotion_content, 033 client_info_edit_rent_pay, 034 client_info_view_plan, 037 client_info_edit_investment, 039 client_assigne_recovery, 042 client_info_edit_property_right, 043 client_trace_follow_up_feedback, 044 client_info_edit_shareholder, 045 client_contact_edit, 047 weixin_client_inf, 048 client_info_edit_base, 049 client_info_edit_product, 059 client_info_view_visit, 060 client_use_give_up, 062 ajax_weixin_out_order_submit_content, 064 iframe_product_list_upload_sort_pic_inf, 065 client_info_add_contact, 067 client_apply_check, 068 client_info_edit_contact, 069 client_trace_plan_notice, 072 client_trace_plan_add_info, 073 client_trace_log_edit, 075 iframe_client_management_weixin_group_delete, 076 client_share_management, 079 client_management, 080 iframe_client_management_weixin_group_save, 085 weixin_contact_customer_service, 086 iframe_weixin_client_inf_save, 087 client_trace_follow_up, 088 weixin_out_order_product_add_content, 090 weixin_out_order_product_add, 092 weixin_out_order_product_content, 094 client_info_edit_field, 095 client_management_weixin_group_delete_band, 098 client_info_view_base, 099 client_info_view_product, 101 client_contact_management, 102 client_view, 111 ajax_weixin_cart_product_list_content
CREATE TABLE CRM_client (
  cid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  cLinkman nvarchar(200),
  TCS001 nvarchar(255),
  TCS002 nvarchar(255),
  TCS003 nvarchar(255),
  TCS004 nvarchar(255),
  TCS005 nvarchar(255),
  TCS006 nvarchar(255),
  TCS007 nvarchar(255),
  TCS008 nvarchar(255),
  TCS009 nvarchar(255),
  TCS010 nvarchar(255),
  TCS011 nvarchar(255),
  TCS012 nvarchar(255),
  TCS013 nvarchar(255),
  TCS014 nvarchar(255),
  TCS015 nvarchar(255),
  TCS016 nvarchar(255),
  TCS017 nvarchar(255),
  TCS018 nvarchar(255),
  TCS019 nvarchar(255),
  TCS020 nvarchar(255),
  NCS001 decimal(18,2),
  NCS002 decimal(18,2),
  NCS003 decimal(18,2),
  NCS004 decimal(18,2),
  NCS005 decimal(18,2),
  NCS006 decimal(18,2),
  NCS007 decimal(18,2),
  NCS008 decimal(18,2),
  NCS009 decimal(18,2),
  NCS010 decimal(18,2),
  DCS001 datetime,
  DCS002 datetime,
  DCS003 datetime,
  DCS004 datetime,
  DCS005 datetime,
  MCS001 ntext,
  MCS002 ntext,
  MCS003 ntext,
  MCS004 ntext,
  MCS005 ntext,
  c_flow_id nvarchar(50),
  c_own_id nvarchar(50),
  client_status int,
  client_property nvarchar(50),
  cCompany nvarchar(200),
  cTrade nvarchar(50),
  client_group nvarchar(50),
  cUser nvarchar(50),
  cUsername nvarchar(200),
  client_source nvarchar(50),
  cType nvarchar(50),
  city_innerid nvarchar(50),
  city_all_name nvarchar(4000),
  first_contact_time datetime,
  cTel nvarchar(50),
  cFax nvarchar(50),
  client_post nvarchar(50),
  cHomepage nvarchar(200),
  cEmail nvarchar(200),
  cAddress nvarchar(4000),
  history_time datetime,
  client_last_follow_up_record nvarchar(4000),
  client_last_follow_up_user_name nvarchar(200),
  client_last_follow_up_time datetime,
  client_next_follow_up_time datetime,
  client_last_follow_up_user nvarchar(50),
  client_protect_status int,
  edit_username nvarchar(200),
  edit_position_code nvarchar(200),
  weixin_group nvarchar(4000),
  cUser_state int,
  last_use_name nvarchar(200),
  last_use_time datetime,
  last_give_up_name nvarchar(200),
  last_give_up_time datetime,
  last_give_up_remark nvarchar(4000),
  check_name nvarchar(200),
  check_username nvarchar(200),
  check_position_name nvarchar(200),
  check_position_code nvarchar(200),
  edit_name nvarchar(200),
  edit_position_name nvarchar(200),
  cInfo ntext,
  cArea nvarchar(50),
  cArea_all_code nvarchar(4000),
  custom_field_0 nvarchar(4000),
  custom_field_1 nvarchar(4000),
  custom_field_2 nvarchar(4000),
  custom_field_3 nvarchar(4000),
  custom_field_4 nvarchar(4000),
  custom_field_5 nvarchar(4000),
  custom_field_6 nvarchar(4000),
  custom_field_7 nvarchar(4000),
  custom_field_8 nvarchar(4000),
  custom_field_9 nvarchar(4000),
  last_give_up_username nvarchar(200),
  edit_time datetime,
  editor nvarchar(50),
  editor_name nvarchar(200),
  cArea_innerid nvarchar(50),
  industry nvarchar(50),
  industry_all_code nvarchar(4000),
  industry_innerid nvarchar(50),
  client_size nvarchar(50),
  client_operation nvarchar(50),
  client_finances nvarchar(50),
  registration_no nvarchar(50),
  registration_capital nvarchar(50),
  registration_address nvarchar(4000),
  registration_time datetime,
  registration_term nvarchar(50),
  registration_authority nvarchar(50),
  registration_scope nvarchar(4000),
  last_use_username nvarchar(200),
  inputor nvarchar(50),
  inputor_name nvarchar(200),
  input_time datetime
);

-- crm_client_investment_inf：037 client_info_edit_investment, 084 iframe_client_info_add_investment
CREATE TABLE crm_client_investment_inf (
  id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  belong_client_flow_id nvarchar(50),
  belong_client_name nvarchar(200),
  investment_flow_id nvarchar(50),
  investment_type nvarchar(50),
  investment_remark nvarchar(4000),
  investment_organization nvarchar(200),
  investment_price decimal(18,2),
  investment_status int DEFAULT 1,
  custom_field_1 nvarchar(4000),
  custom_field_2 nvarchar(4000),
  custom_field_3 nvarchar(4000),
  custom_field_4 nvarchar(4000),
  custom_field_5 nvarchar(4000),
  custom_field_6 nvarchar(4000),
  custom_field_7 nvarchar(4000),
  custom_field_8 nvarchar(4000),
  custom_field_9 nvarchar(4000),
  custom_field_10 nvarchar(4000),
  custom_field_11 nvarchar(4000),
  custom_field_12 nvarchar(4000),
  custom_field_13 nvarchar(4000),
  custom_field_14 nvarchar(4000),
  custom_field_15 nvarchar(4000),
  custom_field_16 nvarchar(4000),
  custom_field_17 nvarchar(4000),
  custom_field_18 nvarchar(4000),
  custom_field_19 nvarchar(4000),
  custom_field_20 nvarchar(4000)
);

-- crm_client_legal_inf：011 client_info_edit_legal, 056 iframe_client_info_add_legal
CREATE TABLE crm_client_legal_inf (
  contact_name nvarchar(200),
  belong_client_flow_id nvarchar(50),
  contact_status int DEFAULT 1,
  belong_client_name nvarchar(200),
  contact_flow_id nvarchar(50),
  contact_tel nvarchar(50),
  contact_mobile nvarchar(50),
  contact_email nvarchar(200),
  contact_qq nvarchar(50),
  contact_weixin nvarchar(50),
  contact_note nvarchar(4000),
  contact_pic_1 nvarchar(4000),
  contact_pic_2 nvarchar(4000),
  contact_card_no nvarchar(50),
  contact_address nvarchar(4000),
  custom_field_1 nvarchar(4000),
  custom_field_2 nvarchar(4000),
  custom_field_3 nvarchar(4000),
  custom_field_4 nvarchar(4000),
  custom_field_5 nvarchar(4000),
  custom_field_6 nvarchar(4000),
  custom_field_7 nvarchar(4000),
  custom_field_8 nvarchar(4000),
  custom_field_9 nvarchar(4000),
  custom_field_10 nvarchar(4000),
  custom_field_11 nvarchar(4000),
  custom_field_12 nvarchar(4000),
  custom_field_13 nvarchar(4000),
  custom_field_14 nvarchar(4000),
  custom_field_15 nvarchar(4000),
  custom_field_16 nvarchar(4000),
  custom_field_17 nvarchar(4000),
  custom_field_18 nvarchar(4000),
  custom_field_19 nvarchar(4000),
  custom_field_20 nvarchar(4000)
);

-- crm_client_other_inf：014 client_info_edit_finance, 033 client_info_edit_rent_pay, 094 client_info_edit_field
CREATE TABLE crm_client_other_inf (
  other_flow_id nvarchar(50),
  belong_client_flow_id nvarchar(50),
  belong_client_name nvarchar(200),
  other_content_n nvarchar(4000),
  inputor nvarchar(50),
  input_name nvarchar(200),
  input_time datetime,
  other_content_t nvarchar(4000),
  contact_status int,
  contact_flow_id nvarchar(50),
  other_content_d datetime
);

-- crm_client_product_inf：021 iframe_client_info_add_product, 049 client_info_edit_product, 079 client_management, 099 client_info_view_product
CREATE TABLE crm_client_product_inf (
  id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  product_code nvarchar(50),
  demanded_quantity decimal(18,2),
  bind_status int,
  belong_client_flow_id nvarchar(50),
  belong_client_name nvarchar(200),
  input_time datetime,
  inputor nvarchar(50),
  input_name nvarchar(200),
  edit_time datetime,
  editor nvarchar(50),
  edit_name nvarchar(200)
);

-- crm_client_property_right_inf：040 iframe_client_info_add_property_right, 042 client_info_edit_property_right
CREATE TABLE crm_client_property_right_inf (
  id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  property_right_flow_id nvarchar(50),
  property_right_status int DEFAULT 1,
  belong_client_flow_id nvarchar(50),
  belong_client_name nvarchar(200),
  property_right_type nvarchar(50),
  property_right_remark nvarchar(4000),
  property_right_pic_1 nvarchar(4000),
  custom_field_1 nvarchar(4000),
  custom_field_2 nvarchar(4000),
  custom_field_3 nvarchar(4000),
  custom_field_4 nvarchar(4000),
  custom_field_5 nvarchar(4000),
  custom_field_6 nvarchar(4000),
  custom_field_7 nvarchar(4000),
  custom_field_8 nvarchar(4000),
  custom_field_9 nvarchar(4000),
  custom_field_10 nvarchar(4000),
  custom_field_11 nvarchar(4000),
  custom_field_12 nvarchar(4000),
  custom_field_13 nvarchar(4000),
  custom_field_14 nvarchar(4000),
  custom_field_15 nvarchar(4000),
  custom_field_16 nvarchar(4000),
  custom_field_17 nvarchar(4000),
  custom_field_18 nvarchar(4000),
  custom_field_19 nvarchar(4000),
  custom_field_20 nvarchar(4000)
);

-- crm_client_shareholder_inf：044 client_info_edit_shareholder, 063 iframe_client_info_add_shareholder
CREATE TABLE crm_client_shareholder_inf (
  contact_name nvarchar(200),
  belong_client_flow_id nvarchar(50),
  contact_status int DEFAULT 1,
  belong_client_name nvarchar(200),
  contact_flow_id nvarchar(50),
  contact_tel nvarchar(50),
  contact_mobile nvarchar(50),
  contact_email nvarchar(200),
  contact_qq nvarchar(50),
  contact_weixin nvarchar(50),
  contact_note nvarchar(4000),
  contact_pic_1 nvarchar(4000),
  contact_pic_2 nvarchar(4000),
  contact_card_no nvarchar(50),
  contact_address nvarchar(4000),
  contact_share_proportion nvarchar(50),
  custom_field_1 nvarchar(4000),
  custom_field_2 nvarchar(4000),
  custom_field_3 nvarchar(4000),
  custom_field_4 nvarchar(4000),
  custom_field_5 nvarchar(4000),
  custom_field_6 nvarchar(4000),
  custom_field_7 nvarchar(4000),
  custom_field_8 nvarchar(4000),
  custom_field_9 nvarchar(4000),
  custom_field_10 nvarchar(4000),
  custom_field_11 nvarchar(4000),
  custom_field_12 nvarchar(4000),
  custom_field_13 nvarchar(4000),
  custom_field_14 nvarchar(4000),
  custom_field_15 nvarchar(4000),
  custom_field_16 nvarchar(4000),
  custom_field_17 nvarchar(4000),
  custom_field_18 nvarchar(4000),
  custom_field_19 nvarchar(4000),
  custom_field_20 nvarchar(4000)
);

-- crm_file_brower_log：043 client_trace_follow_up_feedback, helper Save_app_message
CREATE TABLE crm_file_brower_log (
  file_id nvarchar(50),
  username nvarchar(200),
  file_type nvarchar(50),
  brower_status int,
  add_time datetime
);

-- crm_industry：004 client_trace_plan_add, 012 client_use_management, 079 client_management, 095 client_management_weixin_group_delete_band, 101 client_contact_management
CREATE TABLE crm_industry (
  industry_all_code nvarchar(4000),
  industry_short_name nvarchar(200),
  industry_level int
);

-- CRM_records：005 client_trace_log_add, 025 client_trace_plan_finish, 038 check_client_trace_follow_up_button, 043 client_trace_follow_up_feedback, 059 client_info_view_visit, 073 client_trace_log_edit, 087 client_trace_follow_up
CREATE TABLE CRM_records (
  rid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  client_flow_id nvarchar(50),
  client_name nvarchar(200),
  contact_flow_id_list nvarchar(4000),
  contact_name_list nvarchar(4000),
  rusername nvarchar(200),
  ruser nvarchar(50),
  rDate datetime,
  rKind nvarchar(50),
  rType nvarchar(50),
  rResult nvarchar(50),
  rContent ntext,
  input_time datetime,
  inputor nvarchar(50),
  inputor_name nvarchar(200),
  record_innerid nvarchar(50),
  popedom_username nvarchar(4000),
  plan_rid nvarchar(50),
  record_status int DEFAULT 0,
  zf_username nvarchar(200),
  zf_name nvarchar(200),
  last_feedback_content ntext,
  last_feedback_username nvarchar(200),
  last_feedback_user nvarchar(50),
  last_feedback_time datetime,
  pic_src1 nvarchar(4000),
  pic_src2 nvarchar(4000),
  pic_src3 nvarchar(4000),
  cId int,
  email_code nvarchar(200),
  system_input_time datetime,
  templet_innerid nvarchar(50)
);

-- CRM_recordsPlan：025 client_trace_plan_finish, 034 client_info_view_plan, 069 client_trace_plan_notice, 072 client_trace_plan_add_info
CREATE TABLE CRM_recordsPlan (
  rId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  rDone int,
  rUser nvarchar(50),
  rUsername nvarchar(200),
  rKind nvarchar(50),
  client_flow_id nvarchar(50),
  client_name nvarchar(200),
  contact_flow_id_list nvarchar(4000),
  contact_name_list nvarchar(4000),
  rDate datetime,
  rType nvarchar(50),
  rContent ntext,
  rDay int,
  input_time datetime,
  inputor nvarchar(50),
  inputor_name nvarchar(200),
  cId int
);

-- drp_weixin_client_apply：009 weixin_out_order_submit, 010 weixin_client_apply, 020 client_apply, 061 iframe_client_apply_delete, 067 client_apply_check, 093 ajax_weixin_out_order_submit_save
CREATE TABLE drp_weixin_client_apply (
  id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  input_time datetime DEFAULT (getdate()),
  is_main_saler int,
  client_contract_name nvarchar(200),
  open_id nvarchar(50),
  check_status int DEFAULT 0,
  client_name nvarchar(200),
  client_contract_phone nvarchar(50),
  client_address nvarchar(4000),
  area nvarchar(50),
  area_innerid nvarchar(50),
  area_all_code nvarchar(4000),
  check_username nvarchar(200),
  check_name nvarchar(200),
  check_time datetime
);

-- drp_weixin_client_order：006 ajax_weixin_out_order_info_content, 008 ajax_weixin_out_order_list_content, 031 weixin_out_order_info, 093 ajax_weixin_out_order_submit_save, 104 ajax_weixin_out_order_info_delete
CREATE TABLE drp_weixin_client_order (
  id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  order_id nvarchar(50),
  input_time datetime,
  client_code nvarchar(50),
  contact_man nvarchar(50),
  tel nvarchar(50),
  address nvarchar(4000),
  remark nvarchar(4000),
  orderstat int,
  weixin_openid nvarchar(50),
  inputor nvarchar(50),
  input_name nvarchar(200)
);

-- drp_weixin_client_order_list：006 ajax_weixin_out_order_info_content, 008 ajax_weixin_out_order_list_content, 093 ajax_weixin_out_order_submit_save
CREATE TABLE drp_weixin_client_order_list (
  id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  product_code nvarchar(50),
  product_count decimal(18,2),
  product_price decimal(18,2),
  order_id nvarchar(50),
  product_id nvarchar(50),
  product_type nvarchar(50)
);

-- drp_weixin_product_fav：046 weixin_fav_product_list_content, 078 ajax_weixin_history_product_list_content, 083 ajax_weixin_out_order_product_add_content_03, 088 weixin_out_order_product_add_content, 092 weixin_out_order_product_content, 096 weixin_product_list_content, 100 ajax_weixin_product_list_fav, 108 weixin_product_content
CREATE TABLE drp_weixin_product_fav (
  id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  product_code nvarchar(50),
  client_code nvarchar(50)
);

-- drp_weixin_product_list：006 ajax_weixin_out_order_info_content, 008 ajax_weixin_out_order_list_content, 022 iframe_product_top_manangement, 046 weixin_fav_product_list_content, 051 weixin_out_order_product_content_03, 054 product_list_management, 062 ajax_weixin_out_order_submit_content, 078 ajax_weixin_history_product_list_content, 083 ajax_weixin_out_order_product_add_content_03, 088 weixin_out_order_product_add_content, 089 product_list_inf_edit, 090 weixin_out_order_product_add, 092 weixin_out_order_product_content, 096 weixin_product_list_content, 108 weixin_product_content, 109 weixin_out_order_product_add_list_content, 111 ajax_weixin_cart_product_list_content
CREATE TABLE drp_weixin_product_list (
  id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  content_3 nvarchar(200),
  promotion_remark nvarchar(4000),
  product_code nvarchar(50),
  content_0 nvarchar(200),
  content_1 nvarchar(200),
  content_2 nvarchar(200),
  content_ntext_0 ntext,
  content_ntext_1 ntext,
  content_ntext_2 ntext,
  promotion_type nvarchar(50),
  promotion_sale_quantity int,
  promotion_product_code nvarchar(50),
  promotion_product_name nvarchar(200),
  promotion_quantity int,
  content_4 nvarchar(200)
);

-- drp_weixin_product_price：062 ajax_weixin_out_order_submit_content, 088 weixin_out_order_product_add_content, 089 product_list_inf_edit, 090 weixin_out_order_product_add, 092 weixin_out_order_product_content, 111 ajax_weixin_cart_product_list_content
CREATE TABLE drp_weixin_product_price (
  weixin_product_price decimal(18,2),
  product_code nvarchar(50),
  weixin_group nvarchar(4000)
);

-- drp_weixin_product_top：022 iframe_product_top_manangement, 032 iframe_product_top_management_delete, 090 weixin_out_order_product_add
CREATE TABLE drp_weixin_product_top (
  product_code nvarchar(50),
  weixin_group nvarchar(4000)
);

-- drp_weixin_sales_notice：013 iframe_sales_promotion_notice_list_delete, 017 send_weixin_notice, 029 weixin_sales_promotion_content, 050 sales_promotion_notice_list, 066 weixin_sales_promotion_inf, 071 sales_promotion_notice_edit, 081 sales_promotion_notice_inf, 090 weixin_out_order_product_add
CREATE TABLE drp_weixin_sales_notice (
  id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  promotion_status int,
  editor nvarchar(50),
  edit_name nvarchar(200),
  edit_time datetime,
  promotion_time_start datetime,
  promotion_time_end datetime,
  promotion_code nvarchar(50),
  promotion_title nvarchar(200),
  promotion_address nvarchar(4000),
  promotion_purpose nvarchar(200),
  weixin_group nvarchar(4000),
  promotion_content ntext,
  send_list nvarchar(4000),
  send_name_list nvarchar(4000),
  input_time datetime
);

-- drp_weixin_send_list：017 send_weixin_notice, 026 about_setup, 071 sales_promotion_notice_edit, 081 sales_promotion_notice_inf
CREATE TABLE drp_weixin_send_list (
  id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  client_code nvarchar(50),
  promotion_code nvarchar(50)
);

-- drp_weixin_system_setup：026 about_setup, 053 weixin_about_info, 077 weixin_product_list, 090 weixin_out_order_product_add, 107 product_list_upload_pic
CREATE TABLE drp_weixin_system_setup (
  content_ntext_0 ntext,
  menu_name nvarchar(200),
  inputor nvarchar(50),
  input_name nvarchar(200),
  input_time datetime
);

-- hr_attendance_time_list：043 client_trace_follow_up_feedback
CREATE TABLE hr_attendance_time_list (
  AttendanceTime datetime,
  address nvarchar(4000),
  attendance_code nvarchar(50)
);

-- mis_action_log：005 client_trace_log_add, 011 client_info_edit_legal, 013 iframe_sales_promotion_notice_list_delete, 014 client_info_edit_finance, 019 client_share_save, 025 client_trace_plan_finish, 026 about_setup, 033 client_info_edit_rent_pay, 037 client_info_edit_investment, 039 client_assigne_recovery, 042 client_info_edit_property_right, 044 client_info_edit_shareholder, 045 client_contact_edit, 048 client_info_edit_base, 049 client_info_edit_product, 058 iframe_weixin_client_address_save, 060 client_use_give_up, 061 iframe_client_apply_delete, 065 client_info_add_contact, 067 client_apply_check, 068 client_info_edit_contact, 071 sales_promotion_notice_edit, 072 client_trace_plan_add_info, 073 client_trace_log_edit, 081 sales_promotion_notice_inf, 089 product_list_inf_edit, 094 client_info_edit_field, 104 ajax_weixin_out_order_info_delete
CREATE TABLE mis_action_log (
  source_sort nvarchar(50),
  source_id nvarchar(50),
  inputor nvarchar(50),
  user_dept nvarchar(200),
  input_time datetime,
  user_IP nvarchar(50),
  description nvarchar(4000),
  identify_info1 nvarchar(50)
);

-- mis_position：004 client_trace_plan_add, 005 client_trace_log_add, 011 client_info_edit_legal, 014 client_info_edit_finance, 033 client_info_edit_rent_pay, 034 client_info_view_plan, 037 client_info_edit_investment, 042 client_info_edit_property_right, 043 client_trace_follow_up_feedback, 044 client_info_edit_shareholder, 045 client_contact_edit, 048 client_info_edit_base, 049 client_info_edit_product, 059 client_info_view_visit, 072 client_trace_plan_add_info, 076 client_share_management, 079 client_management, 087 client_trace_follow_up, 094 client_info_edit_field, 095 client_management_weixin_group_delete_band, 098 client_info_view_base, 099 client_info_view_product, 101 client_contact_management, 102 client_view
CREATE TABLE mis_position (
  inner_id nvarchar(50),
  position_all_code nvarchar(4000)
);

-- mis_table_field_list：003 database_setup, 019 client_share_save, 048 client_info_edit_base, 067 client_apply_check, 070 database_setup_field_list, 098 client_info_view_base
CREATE TABLE mis_table_field_list (
  table_code nvarchar(50),
  field_show nvarchar(50),
  field_sort int,
  field_code nvarchar(50),
  field_name nvarchar(200),
  field_type nvarchar(50),
  field_length int,
  field_default_value nvarchar(4000),
  field_need_value nvarchar(50),
  show_type nvarchar(50),
  field_bold nvarchar(50),
  rowspan_count int,
  colspan_count int,
  remark nvarchar(4000)
);

-- popedom_user：010 weixin_client_apply, 093 ajax_weixin_out_order_submit_save, 104 ajax_weixin_out_order_info_delete, helper UserPopedom
CREATE TABLE popedom_user (
  position_inner_id nvarchar(200),
  username nvarchar(200),
  Y_InterID nvarchar(50),
  popedom int
);

-- scm_client_address：009 weixin_out_order_submit, 028 iframe_weixin_client_address_default_status_save, 041 weixin_client_address, 047 weixin_client_inf, 058 iframe_weixin_client_address_save, 067 client_apply_check, 097 iframe_search_client
CREATE TABLE scm_client_address (
  id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  contact_man nvarchar(50),
  address nvarchar(4000),
  tel nvarchar(50),
  default_status int,
  client_name nvarchar(200),
  client_code nvarchar(50),
  state int DEFAULT 0,
  fax nvarchar(50),
  client_qq nvarchar(50),
  email nvarchar(200),
  input_time datetime,
  input_name nvarchar(200),
  input_username nvarchar(200)
);

-- scm_client_inf：006 ajax_weixin_out_order_info_content, 008 ajax_weixin_out_order_list_content, 009 weixin_out_order_submit, 039 client_assigne_recovery, 047 weixin_client_inf, 048 client_info_edit_base, 060 client_use_give_up, 067 client_apply_check, 097 iframe_search_client
CREATE TABLE scm_client_inf (
  id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  client_name nvarchar(200),
  main_saler_name nvarchar(200),
  client_code nvarchar(50),
  main_saler nvarchar(50),
  cooperating int,
  contact_man nvarchar(50),
  address nvarchar(4000),
  tel nvarchar(50),
  mobilephone nvarchar(50),
  client_name_for_all nvarchar(200),
  out_client_code nvarchar(50),
  fax nvarchar(50),
  email nvarchar(200),
  postcode nvarchar(50),
  city_innerid nvarchar(50),
  area_innerid nvarchar(50),
  industry_innerid nvarchar(50),
  client_type nvarchar(50),
  client_symbol nvarchar(50)
);

-- scm_client_order_contract：078 ajax_weixin_history_product_list_content
CREATE TABLE scm_client_order_contract (
  contract_id nvarchar(50),
  order_time datetime
);

-- scm_client_order_contract_list：078 ajax_weixin_history_product_list_content
CREATE TABLE scm_client_order_contract_list (
  contract_id nvarchar(50),
  product_code nvarchar(50),
  client_code nvarchar(50)
);

-- scm_feedback：043 client_trace_follow_up_feedback
CREATE TABLE scm_feedback (
  id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  source_sort nvarchar(50),
  source_id nvarchar(50),
  feedbackor nvarchar(50),
  feedback_dept nvarchar(200),
  feedback_user_IP nvarchar(50),
  feedback_time datetime,
  feedback_content ntext,
  remark nvarchar(4000)
);

-- scm_page_search_setup：079 client_management
CREATE TABLE scm_page_search_setup (
  id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  page_name nvarchar(200),
  page_fileds nvarchar(4000),
  page_content ntext,
  javascript_auto ntext,
  javascript_text ntext,
  javascript_submit ntext,
  page_code nvarchar(50),
  edit_time datetime,
  editor nvarchar(50),
  edit_name nvarchar(200)
);

-- scm_page_setup：048 client_info_edit_base, 098 client_info_view_base
CREATE TABLE scm_page_setup (
  id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  T_max_num int DEFAULT 20,
  N_max_num int DEFAULT 10,
  D_max_num int DEFAULT 5,
  M_max_num int DEFAULT 5,
  page_name nvarchar(200),
  page_fileds nvarchar(4000),
  page_content ntext,
  javascript_auto ntext,
  javascript_text ntext,
  javascript_submit ntext,
  page_code nvarchar(50),
  table_name nvarchar(200),
  edit_time datetime,
  editor nvarchar(50),
  edit_name nvarchar(200)
);

-- scm_page_setup_filed：048 client_info_edit_base, 079 client_management
CREATE TABLE scm_page_setup_filed (
  show_filed_id nvarchar(50),
  filed_sort nvarchar(50),
  apply_need_filed nvarchar(50),
  apply_sort_id nvarchar(50),
  page_code nvarchar(50),
  defined_filed_name nvarchar(200)
);

-- scm_product_list：006 ajax_weixin_out_order_info_content, 008 ajax_weixin_out_order_list_content, 021 iframe_client_info_add_product, 022 iframe_product_top_manangement, 024 product_top_management_delete_band, 046 weixin_fav_product_list_content, 049 client_info_edit_product, 051 weixin_out_order_product_content_03, 054 product_list_management, 062 ajax_weixin_out_order_submit_content, 078 ajax_weixin_history_product_list_content, 079 client_management, 083 ajax_weixin_out_order_product_add_content_03, 088 weixin_out_order_product_add_content, 089 product_list_inf_edit, 090 weixin_out_order_product_add, 092 weixin_out_order_product_content, 096 weixin_product_list_content, 099 client_info_view_product, 108 weixin_product_content, 109 weixin_out_order_product_add_list_content, 111 ajax_weixin_cart_product_list_content
CREATE TABLE scm_product_list (
  id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  product_name nvarchar(200),
  out_product_name nvarchar(200),
  product_spec nvarchar(50),
  product_unit nvarchar(50),
  assist_info nvarchar(4000),
  product_code nvarchar(50),
  buildup_materiel nvarchar(50),
  sort_inner_id nvarchar(50),
  reference_sale_price decimal(18,2),
  product_sort nvarchar(50),
  [using] int,
  product_parent_code nvarchar(50),
  client_product_code nvarchar(50),
  reference_cost_price decimal(18,2),
  product_model nvarchar(50),
  sort_num decimal(18,2),
  link_company_id nvarchar(200)
);

-- scm_product_sort：022 iframe_product_top_manangement, 023 iframe_product_list_upload_sort_pic_showing, 024 product_top_management_delete_band, 035 iframe_out_order_product_client_save, 036 iframe_out_order_product_area_save, 052 out_order_product_sort_setup, 054 product_list_management, 064 iframe_product_list_upload_sort_pic_inf, 077 weixin_product_list, 078 ajax_weixin_history_product_list_content, 082 iframe_out_order_product_client_delete_save, 083 ajax_weixin_out_order_product_add_content_03, 088 weixin_out_order_product_add_content, 090 weixin_out_order_product_add, 096 weixin_product_list_content, 100 ajax_weixin_product_list_fav, 109 weixin_out_order_product_add_list_content
CREATE TABLE scm_product_sort (
  id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  Y_shortInterID nvarchar(50),
  y_showing int,
  Y_ItemClassID nvarchar(50),
  y_sortname nvarchar(200),
  Y_Level int,
  Y_using int,
  Y_deleted int,
  Y_ShortName nvarchar(200),
  Y_FullNumber nvarchar(4000),
  content_ntext_2 ntext,
  content_ntext_1 ntext,
  content_ntext_1_bak ntext,
  Y_InterID nvarchar(50),
  y_fullname nvarchar(4000),
  content_ntext_0 ntext,
  y_sort int
);

-- scm_table_col_bind_function：079 client_management
CREATE TABLE scm_table_col_bind_function (
  js_name nvarchar(200),
  js_content ntext
);

-- scm_table_col_list：079 client_management
CREATE TABLE scm_table_col_list (
  col_js_function nvarchar(50),
  table_page nvarchar(50),
  col_id nvarchar(50),
  col_nick_name nvarchar(200),
  col_formula nvarchar(4000),
  col_type int
);

-- scm_table_col_personal_value：004 client_trace_plan_add, 012 client_use_management, 015 client_contact_birthday, 024 product_top_management_delete_band, 054 product_list_management, 059 client_info_view_visit, 076 client_share_management, 079 client_management, 087 client_trace_follow_up, 095 client_management_weixin_group_delete_band, 101 client_contact_management
CREATE TABLE scm_table_col_personal_value (
  m_value nvarchar(4000),
  table_page nvarchar(50),
  username nvarchar(200)
);

-- stafaddressinf：085 weixin_contact_customer_service
CREATE TABLE stafaddressinf (
  ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  companytel nvarchar(200),
  sub_companytel nvarchar(200),
  fax nvarchar(50),
  sex nvarchar(50),
  handset nvarchar(50),
  sub_handset nvarchar(50),
  QQ nvarchar(50),
  callset nvarchar(50),
  username nvarchar(200)
);

-- userinf：004 client_trace_plan_add, 005 client_trace_log_add, 009 weixin_out_order_submit, 010 weixin_client_apply, 011 client_info_edit_legal, 014 client_info_edit_finance, 019 client_share_save, 033 client_info_edit_rent_pay, 034 client_info_view_plan, 037 client_info_edit_investment, 039 client_assigne_recovery, 042 client_info_edit_property_right, 043 client_trace_follow_up_feedback, 044 client_info_edit_shareholder, 045 client_contact_edit, 048 client_info_edit_base, 049 client_info_edit_product, 059 client_info_view_visit, 060 client_use_give_up, 065 client_info_add_contact, 072 client_trace_plan_add_info, 076 client_share_management, 079 client_management, 087 client_trace_follow_up, 093 ajax_weixin_out_order_submit_save, 094 client_info_edit_field, 095 client_management_weixin_group_delete_band, 098 client_info_view_base, 099 client_info_view_product, 101 client_contact_management, 102 client_view, 104 ajax_weixin_out_order_info_delete, helper UserPopedom
CREATE TABLE userinf (
  position_inner_id nvarchar(200),
  username nvarchar(200),
  name nvarchar(200),
  assist_position_inner_id nvarchar(200),
  userdept nvarchar(200),
  timecard_no nvarchar(50)
);

-- userinf_app：016 asp_send_weixin_deliver, 103 asp_send_weixin
CREATE TABLE userinf_app (
  getui_clientid nvarchar(50)
);

-- userinf_view：004 client_trace_plan_add, 005 client_trace_log_add, 011 client_info_edit_legal, 013 iframe_sales_promotion_notice_list_delete, 014 client_info_edit_finance, 024 product_top_management_delete_band, 025 client_trace_plan_finish, 026 about_setup, 033 client_info_edit_rent_pay, 034 client_info_view_plan, 037 client_info_edit_investment, 042 client_info_edit_property_right, 043 client_trace_follow_up_feedback, 044 client_info_edit_shareholder, 045 client_contact_edit, 048 client_info_edit_base, 049 client_info_edit_product, 052 out_order_product_sort_setup, 054 product_list_management, 059 client_info_view_visit, 061 iframe_client_apply_delete, 067 client_apply_check, 068 client_info_edit_contact, 071 sales_promotion_notice_edit, 072 client_trace_plan_add_info, 073 client_trace_log_edit, 079 client_management, 081 sales_promotion_notice_inf, 087 client_trace_follow_up, 089 product_list_inf_edit, 094 client_info_edit_field, 095 client_management_weixin_group_delete_band, 098 client_info_view_base, 099 client_info_view_product, 101 client_contact_management, 102 client_view, 107 product_list_upload_pic
CREATE TABLE userinf_view (
  name nvarchar(200),
  userdept nvarchar(200),
  position_all_code nvarchar(4000),
  assist_position_all_code nvarchar(4000),
  username nvarchar(200),
  forbid nvarchar(50)
);
