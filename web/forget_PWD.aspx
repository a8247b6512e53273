<%@ Page Language="C#" Inherits="Portal.forget_PWD" %>
<html>
<head id="Head1" runat="server"><title>找回密码</title></head>
<body>
<form id="form1" runat="server">
用户名：<asp:TextBox ID="TextBox1" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请输入用户名" /><br />
电子邮件：<asp:TextBox ID="TextBox4" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="TextBox4" ErrorMessage="请输入电子邮件" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox4" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="电子邮件格式不正确" /><br />
验证码：<asp:TextBox ID="TextBox5" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="TextBox5" ErrorMessage="请输入验证码" />
<asp:Label ID="Label1" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="找回密码" OnClick="Button1_Click" />
</form>
</body>
</html>
