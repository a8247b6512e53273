<%@ Page Language="C#" Inherits="_mivalia.flxx.detail" %>
<%@ Register Src="top.ascx" TagName="top" TagPrefix="uc1" %>
<%@ Register Src="foot.ascx" TagName="foot" TagPrefix="uc2" %>
<html>
<head><title><%=strtitle%> - 网址导航</title></head>
<body>
<form id="form1" runat="server">
<uc1:top ID="top1" runat="server" />
网站名称：<asp:Label ID="Label1" runat="server" /><br />
网站地址：<asp:Label ID="Label2" runat="server" /><br />
网站类别：<asp:Label ID="Label3" runat="server" /><br />
所在城市：<asp:Label ID="Label4" runat="server" /><br />
网站简介：<asp:Label ID="Label5" runat="server" /><br />
访问网站：<a href="http://<%=strurl%>" target="_blank"><%=strtitle%>（<%=strurl%>）</a>
<hr />
随机推荐：
<asp:DataList ID="DataList4" runat="server" RepeatColumns="3">
<ItemTemplate><a href='detail.aspx?id=<%# Eval("id") %>'><%# Server.HtmlEncode(Eval("title").ToString()) %></a></ItemTemplate>
</asp:DataList>
网站类别：
<asp:DataList ID="DataList2" runat="server" RepeatDirection="Horizontal">
<ItemTemplate><a href='hymore.aspx?lei=<%# Eval("leib") %>'><%# Eval("leib") %></a></ItemTemplate>
</asp:DataList>
所在城市：
<asp:DataList ID="DataList3" runat="server" RepeatDirection="Horizontal">
<ItemTemplate><a href='dzmore.aspx?lei=<%# Eval("city") %>'><%# Eval("city") %></a></ItemTemplate>
</asp:DataList>
<uc2:foot ID="foot1" runat="server" />
</form>
</body>
</html>
