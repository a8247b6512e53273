<%@ Page Language="C#" Inherits="Site.admin.fbren" %>
<html>
<head><title>用户发布的信息</title></head>
<body>
<form id="form1" runat="server">
<asp:DataList ID="DataList1" runat="server">
<HeaderTemplate>标题 / 大类 / 小类 / 城市 / 审核</HeaderTemplate>
<ItemTemplate>
<a href='xxxg.aspx?id=<%# Eval("id") %>&bs=edit&tid=1'><%# Eval("title") %></a>
<%# Eval("dlei") %> <%# Eval("xlei") %> <%# Eval("city") %> <%# Eval("sh") %>
</ItemTemplate>
</asp:DataList>
</form>
</body>
</html>
