// 联系人页（client_info_edit_contact.aspx）的脚本
//点选一行（或行内编辑按钮）：记下联系人编号，隐藏框架读入该联系人填表
function selectRow(obj, contact_flow_id) {
    document.getElementById('contact_code').value = contact_flow_id;
    document.getElementById('hidden_iframe').src = 'iframe_client_info_add_contact.aspx?contact_code=' + encodeURIComponent(contact_flow_id);
}
//只读的生日框：点一下即可输入
function SelectDate(obj) { obj.readOnly = false; obj.focus(); }
