<%@ Page Language="C#" Inherits="Site.user.userindex" %>
<html>
<head id="Head1" runat="server"><title>会员中心</title></head>
<body>
<form id="form1" runat="server">
欢迎您，<asp:Label ID="Label1" runat="server" />
<asp:Button ID="Button1" runat="server" Text="退出登录" OnClick="Button1_Click" CausesValidation="false" /><br />
<a href="usermain.aspx">修改资料</a> | <a href="userxxfb.aspx">发布信息</a> | <a href="xxfbvip.aspx">VIP发布信息</a>
<div id="notice"><%= IndexText %></div>
</form>
</body>
</html>
