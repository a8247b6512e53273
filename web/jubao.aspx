<%@ Page Language="C#" Inherits="Portal.LeaveMessagePage" %>
<html>
<head id="Head1" runat="server"><title>举报信息</title></head>
<body>
<form id="form1" runat="server">
信息标题：<asp:TextBox ID="TextBox1" runat="server" ReadOnly="true" /><br />
举报内容：<asp:TextBox ID="TextBox2" runat="server" TextMode="MultiLine" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox2" ErrorMessage="请输入举报内容" /><br />
验证码：<asp:TextBox ID="TextBox5" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="TextBox5" ErrorMessage="请输入验证码" />
<asp:Label ID="Label1" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="提交举报" OnClick="Button1_Click" />
</form>
</body>
</html>
