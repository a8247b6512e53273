<%@ Page Language="C#" Inherits="Portal.MessageBoardPage" %>
<html>
<head id="Head1" runat="server"><title>留言板</title></head>
<body>
<form id="form1" runat="server">
标题：<asp:TextBox ID="TextBox1" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请输入标题" /><br />
内容：<asp:TextBox ID="TextBox2" runat="server" TextMode="MultiLine" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox2" ErrorMessage="请输入内容" /><br />
验证码：<asp:TextBox ID="TextBox5" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="TextBox5" ErrorMessage="请输入验证码" />
<asp:Label ID="Label1" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="提交留言" OnClick="Button1_Click" />
</form>
</body>
</html>
