<%@ Page Language="C#" Inherits="Site.admin.TableInfoReport" %>
<%@ Register Src="WebUserControl1.ascx" TagName="WebUserControl1" TagPrefix="uc1" %>
<html>
<head><title>统计信息</title></head>
<body>
<form id="form1" runat="server">
<uc1:WebUserControl1 ID="left1" runat="server" />
统计信息
</form>
</body>
</html>
