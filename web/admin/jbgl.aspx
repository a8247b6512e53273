<%@ Page Language="C#" Inherits="Site.admin.PagedListPage" %>
<%@ Register Src="WebUserControl1.ascx" TagName="WebUserControl1" TagPrefix="uc1" %>
<html>
<head id="Head1" runat="server"><title>举报管理</title></head>
<body>
<form id="form1" runat="server">
<uc1:WebUserControl1 ID="left1" runat="server" />
<asp:DataList ID="DataList1" runat="server">
<HeaderTemplate>被举报信息 / 发布人 / 举报内容</HeaderTemplate>
<ItemTemplate>
<a href='xxxg.aspx?id=<%# Eval("biaoshi") %>&bs=edit&tid=1'><%# Eval("title") %></a>
<a href='fbren.aspx?id=<%# Server.UrlEncode(Eval("name").ToString()) %>'><%# Eval("name") %></a>
<%# Eval("neirong") %>
</ItemTemplate>
</asp:DataList>
共<asp:Label ID="Label1" runat="server" />页 第<asp:Label ID="Label2" runat="server" />页
<asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">首页</asp:LinkButton>
<asp:LinkButton ID="LinkButton2" runat="server" OnClick="LinkButton2_Click">上一页</asp:LinkButton>
<asp:LinkButton ID="LinkButton3" runat="server" OnClick="LinkButton3_Click">下一页</asp:LinkButton>
<asp:LinkButton ID="LinkButton4" runat="server" OnClick="LinkButton4_Click">尾页</asp:LinkButton>
<asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="adminmain.aspx">返回</asp:HyperLink>
</form>
</body>
</html>
