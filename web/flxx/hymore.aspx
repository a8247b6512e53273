<%@ Page Language="C#" Inherits="_mivalia.flxx.hymore" %>
<%@ Register Src="top.ascx" TagName="top" TagPrefix="uc1" %>
<%@ Register Src="foot.ascx" TagName="foot" TagPrefix="uc2" %>
<html>
<head><title>网站分类 - 网址导航</title></head>
<body>
<form id="form1" runat="server">
<uc1:top ID="top1" runat="server" />
所在城市：
<asp:DataList ID="DataList2" runat="server" RepeatDirection="Horizontal">
<ItemTemplate><a href='dzmore.aspx?lei=<%# Eval("city") %>'><%# Eval("city") %></a></ItemTemplate>
</asp:DataList>
网站类别：
<asp:DataList ID="DataList1" runat="server" RepeatDirection="Horizontal">
<ItemTemplate><a href='hymore.aspx?lei=<%# Eval("leib") %>'><%# Eval("leib") %></a></ItemTemplate>
</asp:DataList>
<hr />
类别：<asp:Label ID="Label3" runat="server" />
<asp:DataList ID="DataList3" runat="server" RepeatColumns="3">
<ItemTemplate><a href='detail.aspx?id=<%# Eval("id") %>'><%# Server.HtmlEncode(Eval("title").ToString()) %></a></ItemTemplate>
</asp:DataList>
共<asp:Label ID="Label1" runat="server" />页
第<asp:Label ID="Label2" runat="server" />页
<asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">首页</asp:LinkButton>
<asp:LinkButton ID="LinkButton2" runat="server" OnClick="LinkButton2_Click">上一页</asp:LinkButton>
<asp:LinkButton ID="LinkButton3" runat="server" OnClick="LinkButton3_Click">下一页</asp:LinkButton>
<asp:LinkButton ID="LinkButton4" runat="server" OnClick="LinkButton4_Click">尾页</asp:LinkButton>
<uc2:foot ID="foot1" runat="server" />
</form>
</body>
</html>
