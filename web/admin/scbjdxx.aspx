<%@ Page Language="C#" Inherits="Site.admin.MessageActions" %>
<%@ Register Src="WebUserControl1.ascx" TagName="WebUserControl1" TagPrefix="uc1" %>
<html>
<head><title>编辑删除信息</title></head>
<body>
<form id="form1" runat="server">
<uc1:WebUserControl1 ID="left1" runat="server" />
删除信息编号：<asp:TextBox ID="TextBox1" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ValidationGroup="del" ErrorMessage="请输入信息编号" />
<asp:Button ID="Button1" runat="server" Text="删除" ValidationGroup="del" OnClick="Button1_Click" /><br />
修改信息编号：<asp:TextBox ID="TextBox2" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox2" ValidationGroup="edit" ErrorMessage="请输入信息编号" />
<asp:Button ID="Button2" runat="server" Text="修改" ValidationGroup="edit" OnClick="Button2_Click" />
</form>
</body>
</html>
