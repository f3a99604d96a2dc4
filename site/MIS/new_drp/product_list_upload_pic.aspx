<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_new_drp_product_list_upload_pic" %>
<html>
<head>
    <title></title>
</head>
<body>
<form id="form1" runat="server">
<%= index_top_content %>
<%= search_result_up_content %>
<table>
    <tr>
        <td>图片1：</td>
        <td>
            <div><asp:Image ID="pic" runat="server" /></div>
            <div><asp:FileUpload ID="pic_upload" runat="server" /><asp:Label ID="lbl_pic" runat="server"></asp:Label></div>
            <div><asp:Button ID="btn_upload" runat="server" Text="上传" OnClick="btn_upload_Click" /><asp:Button ID="btn_delete1" runat="server" Text="删除" OnClick="btn_delete_Click1" /></div>
        </td>
    </tr>
    <tr>
        <td>图片2：</td>
        <td>
            <div><asp:Image ID="pic2" runat="server" /></div>
            <div><asp:FileUpload ID="pic_upload2" runat="server" /><asp:Label ID="lbl_pic2" runat="server"></asp:Label></div>
            <div><asp:Button ID="btn_upload2" runat="server" Text="上传" OnClick="btn_upload_Click2" /><asp:Button ID="btn_delete2" runat="server" Text="删除" OnClick="btn_delete_Click2" /></div>
        </td>
    </tr>
    <tr>
        <td>图片3：</td>
        <td>
            <div><asp:Image ID="pic3" runat="server" /></div>
            <div><asp:FileUpload ID="pic_upload3" runat="server" /><asp:Label ID="lbl_pic3" runat="server"></asp:Label></div>
            <div><asp:Button ID="btn_upload3" runat="server" Text="上传" OnClick="btn_upload_Click3" /><asp:Button ID="btn_delete3" runat="server" Text="删除" OnClick="btn_delete_Click3" /></div>
        </td>
    </tr>
    <tr>
        <td>图片4：</td>
        <td>
            <div><asp:Image ID="pic4" runat="server" /></div>
            <div><asp:FileUpload ID="pic_upload4" runat="server" /><asp:Label ID="lbl_pic4" runat="server"></asp:Label></div>
            <div><asp:Button ID="btn_upload4" runat="server" Text="上传" OnClick="btn_upload_Click4" /><asp:Button ID="btn_delete4" runat="server" Text="删除" OnClick="btn_delete_Click4" /></div>
        </td>
    </tr>
    <tr>
        <td>图片5：</td>
        <td>
            <div><asp:Image ID="pic5" runat="server" /></div>
            <div><asp:FileUpload ID="pic_upload5" runat="server" /><asp:Label ID="lbl_pic5" runat="server"></asp:Label></div>
            <div><asp:Button ID="btn_upload5" runat="server" Text="上传" OnClick="btn_upload_Click5" /><asp:Button ID="btn_delete5" runat="server" Text="删除" OnClick="btn_delete_Click5" /></div>
        </td>
    </tr>
    <tr>
        <td>图片6：</td>
        <td>
            <div><asp:Image ID="pic6" runat="server" /></div>
            <div><asp:FileUpload ID="pic_upload6" runat="server" /><asp:Label ID="lbl_pic6" runat="server"></asp:Label></div>
            <div><asp:Button ID="btn_upload6" runat="server" Text="上传" OnClick="btn_upload_Click6" /><asp:Button ID="btn_delete6" runat="server" Text="删除" OnClick="btn_delete_Click6" /></div>
        </td>
    </tr>
    <tr>
        <td>图片7：</td>
        <td>
            <div><asp:Image ID="pic7" runat="server" /></div>
            <div><asp:FileUpload ID="pic_upload7" runat="server" /><asp:Label ID="lbl_pic7" runat="server"></asp:Label></div>
            <div><asp:Button ID="btn_upload7" runat="server" Text="上传" OnClick="btn_upload_Click7" /><asp:Button ID="btn_delete7" runat="server" Text="删除" OnClick="btn_delete_Click7" /></div>
        </td>
    </tr>
    <tr>
        <td>图片8：</td>
        <td>
            <div><asp:Image ID="pic8" runat="server" /></div>
            <div><asp:FileUpload ID="pic_upload8" runat="server" /><asp:Label ID="lbl_pic8" runat="server"></asp:Label></div>
            <div><asp:Button ID="btn_upload8" runat="server" Text="上传" OnClick="btn_upload_Click8" /><asp:Button ID="btn_delete8" runat="server" Text="删除" OnClick="btn_delete_Click8" /></div>
        </td>
    </tr>
    <tr>
        <td>图片9：</td>
        <td>
            <div><asp:Image ID="pic9" runat="server" /></div>
            <div><asp:FileUpload ID="pic_upload9" runat="server" /><asp:Label ID="lbl_pic9" runat="server"></asp:Label></div>
            <div><asp:Button ID="btn_upload9" runat="server" Text="上传" OnClick="btn_upload_Click9" /><asp:Button ID="btn_delete9" runat="server" Text="删除" OnClick="btn_delete_Click9" /></div>
        </td>
    </tr>
    <tr>
        <td>图片10：</td>
        <td>
            <div><asp:Image ID="pic10" runat="server" /></div>
            <div><asp:FileUpload ID="pic_upload10" runat="server" /><asp:Label ID="lbl_pic10" runat="server"></asp:Label></div>
            <div><asp:Button ID="btn_upload10" runat="server" Text="上传" OnClick="btn_upload_Click10" /><asp:Button ID="btn_delete10" runat="server" Text="删除" OnClick="btn_delete_Click10" /></div>
        </td>
    </tr>
</table>
<%= search_result_down_content %>
</form>
</body>
</html>
