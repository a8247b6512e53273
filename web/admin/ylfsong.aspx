<%@ Page Language="C#" Inherits="Site.admin.ylfsong" ValidateRequest="false" %>
<%@ Register Src="WebUserControl1.ascx" TagName="WebUserControl1" TagPrefix="uc1" %>
<%@ Register Assembly="Site" Namespace="FreeTextBoxControls" TagPrefix="FTB" %>
<html>
<head><title>邮件群发</title></head>
<body>
<form id="form1" runat="server">
<uc1:WebUserControl1 ID="left1" runat="server" />
<asp:Button ID="Button1" runat="server" Text="发送给全部用户" OnClick="Button1_Click" /><br />
收件地址（用逗号分隔）：<asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" /><br />
邮件内容：<FTB:FreeTextBox ID="FreeTextBox1" runat="server" /><br />
邮件标题：<asp:TextBox ID="TextBox2" runat="server" /><br />
发件人：<asp:TextBox ID="TextBox3" runat="server" /><br />
<asp:Button ID="Button2" runat="server" Text="发送给以上地址" OnClick="Button2_Click" />
</form>
</body>
</html>
