<%@ Page Language="C#" Inherits="Site.user.MyMessagesPage" %>
<html>
<head id="Head1" runat="server"><title>查看留言</title></head>
<body>
<form id="form1" runat="server">
当前用户：<asp:Label ID="Label4" runat="server" /><br />
<asp:DataList ID="DataList1" runat="server">
<ItemTemplate>
<b><%# Eval("title") %></b><br />
<%# Eval("neirong") %><br />
回复：<%# Eval("huifu") %>
</ItemTemplate>
</asp:DataList>
共<asp:Label ID="Label1" runat="server" />页 第<asp:Label ID="Label2" runat="server" />页
<asp:LinkButton ID="LinkButton1" runat="server" Text="首页" OnClick="LinkButton1_Click" />
<asp:LinkButton ID="LinkButton2" runat="server" Text="上一页" OnClick="LinkButton2_Click" />
<asp:LinkButton ID="LinkButton3" runat="server" Text="下一页" OnClick="LinkButton3_Click" />
<asp:LinkButton ID="LinkButton4" runat="server" Text="尾页" OnClick="LinkButton4_Click" /><br />
<asp:Button ID="Button2" runat="server" Text="退出登录" OnClick="Button2_Click" />
</form>
</body>
</html>
