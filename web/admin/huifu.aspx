<%@ Page Language="C#" Inherits="Site.admin.huifu" %>
<html>
<head><title>回复留言</title></head>
<body>
<form id="form1" runat="server">
回复内容：<asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" /><br />
<asp:Button ID="Button1" runat="server" Text="回复" OnClick="Button1_Click" />
</form>
</body>
</html>
