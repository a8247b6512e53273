<%@ Page Language="C#" Inherits="Site.admin.adminmain" %>
<%@ Register Src="WebUserControl1.ascx" TagName="WebUserControl1" TagPrefix="uc1" %>
<html>
<head><title>后台管理</title></head>
<body>
<form id="form1" runat="server">
<uc1:WebUserControl1 ID="left1" runat="server" />
欢迎进入后台管理。
</form>
</body>
</html>
