<%@ Page Language="C#" Inherits="Site.user.SiteLinkManagePage" %>
<html>
<head id="Head1" runat="server"><title>推荐网站管理</title></head>
<body>
<form id="form1" runat="server">
当前用户：<asp:Label ID="Label1" runat="server" /><br />
<asp:DataList ID="DataList1" runat="server">
<ItemTemplate>
<%# Eval("title") %> <%# Eval("strurl") %> <%# Eval("leib") %> <%# Eval("dizhi") %> 审核：<%# Eval("sh") %>
<a href="wzxg.aspx?typ=edit&id=<%# Eval("id") %>">修改</a>
<a href="wzxg.aspx?typ=del&id=<%# Eval("id") %>">删除</a>
</ItemTemplate>
</asp:DataList>
<asp:Button ID="Button1" runat="server" Text="退出登录" OnClick="Button1_Click" />
</form>
</body>
</html>
