<%@ Page Language="C#" Inherits="Site.admin.ReviewListPage" %>
<%@ Register Src="WebUserControl1.ascx" TagName="WebUserControl1" TagPrefix="uc1" %>
<html>
<head id="Head1" runat="server"><title>网站审核</title></head>
<body>
<form id="form1" runat="server">
<uc1:WebUserControl1 ID="left1" runat="server" />
<asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="wzsh.aspx">网站审核</asp:HyperLink>
<asp:RadioButton ID="RadioButton1" runat="server" GroupName="sh" Text="已审核" AutoPostBack="true" OnCheckedChanged="RadioButton1_CheckedChanged" />
<asp:RadioButton ID="RadioButton2" runat="server" GroupName="sh" Text="未审核" AutoPostBack="true" OnCheckedChanged="RadioButton2_CheckedChanged" Checked="true" />
<asp:DataList ID="DataList1" runat="server">
<HeaderTemplate>网站名称 / 类别 / 城市 / 简介 / 推荐人</HeaderTemplate>
<ItemTemplate>
<a href='<%# Server.HtmlEncode(Eval("strurl").ToString()) %>' target="_blank"><%# Server.HtmlEncode(Eval("title").ToString()) %></a>
<%# Eval("leib") %> <%# Eval("dizhi") %> <%# Server.HtmlEncode(Eval("jianjie").ToString()) %> <%# Eval("biaoshi") %>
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
