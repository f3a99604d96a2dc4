// 法人代表页（client_info_edit_legal.aspx）的脚本
//点选一行：记下法人代表编号，隐藏框架读入该行填表，显示录入表
function selectRow(obj, contact_flow_id) {
    document.getElementById('contact_code').value = contact_flow_id;
    document.getElementById('hidden_iframe').src = 'iframe_client_info_add_legal.aspx?contact_code=' + encodeURIComponent(contact_flow_id);
    document.getElementById('ct270').style.display = '';
}
