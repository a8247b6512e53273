<%@ Page Language="C#" Inherits="Site.admin.EditUserPage" %>
<html>
<head><title>修改用户</title></head>
<body>
<form id="form1" runat="server">
用户名：<asp:TextBox ID="TextBox1" runat="server" />
<asp:CheckBox ID="CheckBox2" runat="server" Text="锁定" /><br />
密码：<asp:TextBox ID="TextBox2" runat="server" />
<asp:CheckBox ID="CheckBox1" runat="server" Text="VIP" /><br />
电子邮件：<asp:TextBox ID="TextBox5" runat="server" /><br />
简介：<asp:TextBox ID="TextBox3" runat="server" TextMode="MultiLine" /><br />
备注：<asp:TextBox ID="TextBox4" runat="server" TextMode="MultiLine" /><br />
<asp:Button ID="Button1" runat="server" Text="更新" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="删除" OnClick="Button2_Click" />
</form>
</body>
</html>
