<%@ Page Language="C#" Inherits="Site.user.EditRedirectPage" %>
<html>
<head><title>修改信息</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
