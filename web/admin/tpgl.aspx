<%@ Page Language="C#" Inherits="Site.admin.PictureListPage" %>
<%@ Register Src="WebUserControl1.ascx" TagName="WebUserControl1" TagPrefix="uc1" %>
<html>
<head><title>图片管理</title></head>
<body>
<form id="form1" runat="server">
<uc1:WebUserControl1 ID="left1" runat="server" />
<asp:DataList ID="DataList1" runat="server" RepeatColumns="4">
<ItemTemplate>
<img src='../up/<%# Eval("img") %>' alt='<%# Eval("title") %>' /><br />
<a href='xxxg.aspx?id=<%# Eval("id") %>&bs=edit&tid=1'><%# Eval("title") %></a>
</ItemTemplate>
</asp:DataList>
</form>
</body>
</html>
