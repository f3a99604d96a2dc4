-- 新站点所需的初始数据（T-SQL）

-- 全局设置（AllAroundinfo / 页面直接读取）
-- 100022 公司邮箱域名：Send_mail 收件人 user@域名（005 010 025 043 093 104）
INSERT INTO all_around_information (interid, info_content_0) VALUES (100022, N'example.com');
-- 100024 公司名称（055 index）
INSERT INTO all_around_information (interid, info_content_0) VALUES (100024, N'示例公司');
-- 100027 公司网址（055 index）
INSERT INTO all_around_information (interid, info_content_0) VALUES (100027, N'http://127.0.0.1:8080/');
-- 100031 公司 logo（055 index，026 071 081 取 img src）
INSERT INTO all_around_information (interid, info_content_1) VALUES (100031, N'<img src="/images/logo.png">');
-- 100186 微信群组模块开关（CellPopedom.GetCell("100186","1")，048 067 079）
INSERT INTO all_around_information (interid, info_content_1) VALUES (100186, N'是');
-- 100234 本站主机名："http://"+值+"/mis/new_drp/..."（001 016 017 093 103）
INSERT INTO all_around_information (interid, info_content_0) VALUES (100234, N'127.0.0.1:8080');
-- 100236 微信 AppID@@AppSecret@@模板id（001 002 105 106，Weixinfuwu）
INSERT INTO all_around_information (interid, info_content_0) VALUES (100236, N'wxappid@@wxsecret@@wxtemplate');
-- 100238 是否同步 ERP 客户信息 / 同时清除业务员（039 048 060 067），“是”为开启
INSERT INTO all_around_information (interid, info_content_0) VALUES (100238, N'否');
-- 100245 是否开启在线支付 / 03 订单流程（052 090 105），“是”为开启
INSERT INTO all_around_information (interid, info_content_0) VALUES (100245, N'否');

-- 岗位与用户 admin（UserPopedom 读 userinf；页面读 userinf_view / mis_position）
INSERT INTO mis_position (inner_id, position_all_code) VALUES (N'1', N'01');
INSERT INTO userinf (username, name, position_inner_id, assist_position_inner_id, userdept, timecard_no) VALUES (N'admin', N'管理员', N'1', N'', N'总经办', N'');
INSERT INTO userinf_view (username, name, userdept, position_all_code, assist_position_all_code, forbid) VALUES (N'admin', N'管理员', N'总经办', N'01', N'', N'no');

-- admin 持有页面检查的全部权限码（popedom_user：按用户授权，popedom=1）
INSERT INTO popedom_user (username, position_inner_id, Y_InterID, popedom) VALUES (N'admin', N'', N'00.100185', 1);
INSERT INTO popedom_user (username, position_inner_id, Y_InterID, popedom) VALUES (N'admin', N'', N'19.101722', 1);
INSERT INTO popedom_user (username, position_inner_id, Y_InterID, popedom) VALUES (N'admin', N'', N'19.101723', 1);
INSERT INTO popedom_user (username, position_inner_id, Y_InterID, popedom) VALUES (N'admin', N'', N'19.101724', 1);
INSERT INTO popedom_user (username, position_inner_id, Y_InterID, popedom) VALUES (N'admin', N'', N'19.101726', 1);
INSERT INTO popedom_user (username, position_inner_id, Y_InterID, popedom) VALUES (N'admin', N'', N'19.101727', 1);
INSERT INTO popedom_user (username, position_inner_id, Y_InterID, popedom) VALUES (N'admin', N'', N'19.101728', 1);
INSERT INTO popedom_user (username, position_inner_id, Y_InterID, popedom) VALUES (N'admin', N'', N'19.101729', 1);
INSERT INTO popedom_user (username, position_inner_id, Y_InterID, popedom) VALUES (N'admin', N'', N'19.101730', 1);
INSERT INTO popedom_user (username, position_inner_id, Y_InterID, popedom) VALUES (N'admin', N'', N'19.101731', 1);
INSERT INTO popedom_user (username, position_inner_id, Y_InterID, popedom) VALUES (N'admin', N'', N'19.101748', 1);
INSERT INTO popedom_user (username, position_inner_id, Y_InterID, popedom) VALUES (N'admin', N'', N'19.101749', 1);
INSERT INTO popedom_user (username, position_inner_id, Y_InterID, popedom) VALUES (N'admin', N'', N'19.101750', 1);
INSERT INTO popedom_user (username, position_inner_id, Y_InterID, popedom) VALUES (N'admin', N'', N'19.101810', 1);
INSERT INTO popedom_user (username, position_inner_id, Y_InterID, popedom) VALUES (N'admin', N'', N'19.101932', 1);
INSERT INTO popedom_user (username, position_inner_id, Y_InterID, popedom) VALUES (N'admin', N'', N'23.102037', 1);
INSERT INTO popedom_user (username, position_inner_id, Y_InterID, popedom) VALUES (N'admin', N'', N'23.102049', 1);
INSERT INTO popedom_user (username, position_inner_id, Y_InterID, popedom) VALUES (N'admin', N'', N'23.102143', 1);
INSERT INTO popedom_user (username, position_inner_id, Y_InterID, popedom) VALUES (N'admin', N'', N'23.102144', 1);
INSERT INTO popedom_user (username, position_inner_id, Y_InterID, popedom) VALUES (N'admin', N'', N'23.102149', 1);
INSERT INTO popedom_user (username, position_inner_id, Y_InterID, popedom) VALUES (N'admin', N'', N'23.102152', 1);
INSERT INTO popedom_user (username, position_inner_id, Y_InterID, popedom) VALUES (N'admin', N'', N'23.102153', 1);
INSERT INTO popedom_user (username, position_inner_id, Y_InterID, popedom) VALUES (N'admin', N'', N'23.102154', 1);
INSERT INTO popedom_user (username, position_inner_id, Y_InterID, popedom) VALUES (N'admin', N'', N'23.102158', 1);
INSERT INTO popedom_user (username, position_inner_id, Y_InterID, popedom) VALUES (N'admin', N'', N'23.102160', 1);

-- 代码表（cdm_base_inf）：拜访目的 1005（005/025 的拜访记录表单按此列出）、拜访效果 1006
INSERT INTO cdm_base_inf (sort_id, sort_name, sort_level, sort_number, sort_content_name, state, template_content3, template_content5) VALUES (N'1005', N'拜访目的', 2, 1, N'日常拜访', 0, N'', N'');
INSERT INTO cdm_base_inf (sort_id, sort_name, sort_level, sort_number, sort_content_name, state) VALUES (N'1006', N'拜访效果', 2, 1, N'良好', 0);
INSERT INTO cdm_base_inf (sort_id, sort_name, sort_level, sort_number, sort_content_name, state) VALUES (N'1006', N'拜访效果', 2, 2, N'一般', 0);
-- 代码表（cdm_base_inf）：拜访方式 1004（拜访记录表单的下拉框）
INSERT INTO cdm_base_inf (sort_id, sort_name, sort_level, sort_number, sort_content_name, state) VALUES (N'1004', N'拜访方式', 2, 1, N'电话', 0);
INSERT INTO cdm_base_inf (sort_id, sort_name, sort_level, sort_number, sort_content_name, state) VALUES (N'1004', N'拜访方式', 2, 2, N'上门', 0);

-- 客户信息选项卡（030 client_add）、客户信息查看选项卡（102 client_view）：template_content 为选项卡页面
INSERT INTO cdm_base_inf (sort_name, sort_level, sort_number, sort_content_name, state, template_content) VALUES (N'客户信息选项卡', 2, 1, N'基本信息', 0, N'client_info_edit_base.aspx');
INSERT INTO cdm_base_inf (sort_name, sort_level, sort_number, sort_content_name, state, template_content) VALUES (N'客户信息选项卡', 2, 2, N'场地信息', 0, N'client_info_edit_field.aspx');
INSERT INTO cdm_base_inf (sort_name, sort_level, sort_number, sort_content_name, state, template_content) VALUES (N'客户信息查看选项卡', 2, 1, N'基本信息', 0, N'client_info_view_base.aspx');
