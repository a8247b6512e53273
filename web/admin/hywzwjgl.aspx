<%@ Page Language="C#" Inherits="Site.admin.TextFileManagePage" ValidateRequest="false" %>
<%@ Register Src="WebUserControl1.ascx" TagName="WebUserControl1" TagPrefix="uc1" %>
<html>
<head><title>网站文件管理</title></head>
<body>
<form id="form1" runat="server">
<uc1:WebUserControl1 ID="left1" runat="server" />
页头（flxx/top.ascx）：<br />
<asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" Rows="10" Columns="80" /><br />
<asp:Button ID="Button1" runat="server" Text="保存页头" OnClick="Button1_Click" /><br />
页脚（flxx/foot.ascx）：<br />
<asp:TextBox ID="TextBox2" runat="server" TextMode="MultiLine" Rows="10" Columns="80" /><br />
<asp:Button ID="Button2" runat="server" Text="保存页脚" OnClick="Button2_Click" /><br />
网站详细页（flxx/detail.aspx）：<br />
<asp:TextBox ID="TextBox3" runat="server" TextMode="MultiLine" Rows="10" Columns="80" /><br />
<asp:Button ID="Button3" runat="server" Text="保存详细页" OnClick="Button3_Click" /><br />
首页模板（indexmb.htm）：<br />
<asp:TextBox ID="TextBox4" runat="server" TextMode="MultiLine" Rows="10" Columns="80" /><br />
<asp:Button ID="Button4" runat="server" Text="保存首页模板" OnClick="Button4_Click" /><br />
列表模板（lblist.htm）：<br />
<asp:TextBox ID="TextBox5" runat="server" TextMode="MultiLine" Rows="10" Columns="80" /><br />
<asp:Button ID="Button5" runat="server" Text="保存列表模板" OnClick="Button5_Click" /><br />
信息模板（lbxx.htm）：<br />
<asp:TextBox ID="TextBox6" runat="server" TextMode="MultiLine" Rows="10" Columns="80" /><br />
<asp:Button ID="Button6" runat="server" Text="保存信息模板" OnClick="Button6_Click" /><br />
<asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="adminmain.aspx">返回管理首页</asp:HyperLink>
</form>
</body>
</html>
