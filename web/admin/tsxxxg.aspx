<%@ Page Language="C#" Inherits="Site.admin.AddTbRecordPage" %>
<%@ Register Src="WebUserControl1.ascx" TagName="WebUserControl1" TagPrefix="uc1" %>
<html>
<head><title>特殊信息</title></head>
<body>
<form id="form1" runat="server">
<uc1:WebUserControl1 ID="left1" runat="server" />
<asp:DataList ID="DataList1" runat="server">
<ItemTemplate>
<%# Eval("id") %>：<%# Eval("title") %> <%# Eval("neirong") %>
</ItemTemplate>
</asp:DataList>
<asp:Button ID="Button1" runat="server" Text="添加一条" OnClick="Button1_Click" />
</form>
</body>
</html>
