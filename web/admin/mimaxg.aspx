<%@ Page Language="C#" Inherits="Site.admin.mimaxg" %>
<%@ Register Src="WebUserControl1.ascx" TagName="WebUserControl1" TagPrefix="uc1" %>
<html>
<head><title>密码修改</title></head>
<body>
<form id="form1" runat="server">
<uc1:WebUserControl1 ID="left1" runat="server" />
原密码：<asp:TextBox ID="TextBox1" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请输入原密码" /><br />
新密码：<asp:TextBox ID="TextBox2" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox2" ErrorMessage="请输入新密码" /><br />
确认新密码：<asp:TextBox ID="TextBox3" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox3" ErrorMessage="请确认新密码" />
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="TextBox3" ControlToCompare="TextBox2" ErrorMessage="两次密码不一致" /><br />
<asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
</form>
</body>
</html>
