<%@ Page Language="C#" Inherits="Site.admin.ArticleGenerator" ValidateRequest="false" %>
<html>
<head><title>生成文章</title></head>
<body>
<form id="form1" runat="server">
标题：<asp:Label ID="Label1" runat="server" /><br />
<asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" Rows="15" Columns="80" /><br />
<asp:Button ID="Button1" runat="server" Text="保存并生成" OnClick="Button1_Click" />
<asp:Label ID="Label2" runat="server" />
</form>
</body>
</html>
