<%@ Page Language="C#" Inherits="Site.admin.AdminLoginPage" %>
<html>
<head id="Head1" runat="server"><title>管理员登录</title></head>
<body>
<form id="form1" runat="server">
用户名：<asp:TextBox ID="TextBox1" runat="server" /><br />
密码：<asp:TextBox ID="TextBox2" runat="server" TextMode="Password" /><br />
验证码：<asp:TextBox ID="TextBox3" runat="server" />
<asp:Label ID="Label1" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="登录" OnClick="Button1_Click" />
</form>
</body>
</html>
