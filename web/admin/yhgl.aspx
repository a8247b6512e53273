<%@ Page Language="C#" Inherits="Site.admin.UserLogListPage" %>
<%@ Register Src="WebUserControl1.ascx" TagName="WebUserControl1" TagPrefix="uc1" %>
<html>
<head id="Head1" runat="server"><title>用户管理</title></head>
<body>
<form id="form1" runat="server">
<uc1:WebUserControl1 ID="left1" runat="server" />
<asp:DataList ID="DataList1" runat="server">
<HeaderTemplate>用户名 / 电子邮件 / VIP / 锁定</HeaderTemplate>
<ItemTemplate>
<%# Eval("username") %> <%# Eval("email") %> <%# Eval("vip") %> <%# Eval("sd") %>
<a href='yhxg.aspx?id=<%# Eval("id") %>' target="_blank">修改</a>
<a href='fbren.aspx?id=<%# Server.UrlEncode(Eval("username").ToString()) %>'>发布的信息</a>
</ItemTemplate>
</asp:DataList>
共<asp:Label ID="Label1" runat="server" />页 第<asp:Label ID="Label2" runat="server" />页
<asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">首页</asp:LinkButton>
<asp:LinkButton ID="LinkButton2" runat="server" OnClick="LinkButton2_Click">上一页</asp:LinkButton>
<asp:LinkButton ID="LinkButton3" runat="server" OnClick="LinkButton3_Click">下一页</asp:LinkButton>
<asp:LinkButton ID="LinkButton4" runat="server" OnClick="LinkButton4_Click">尾页</asp:LinkButton>
</form>
</body>
</html>
