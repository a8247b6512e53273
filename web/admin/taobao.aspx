<%@ Page Language="C#" Inherits="Site.admin.TemplateEditor" ValidateRequest="false" %>
<%@ Register Src="WebUserControl1.ascx" TagName="WebUserControl1" TagPrefix="uc1" %>
<html>
<head><title>模板管理</title></head>
<body>
<form id="form1" runat="server">
<uc1:WebUserControl1 ID="left1" runat="server" />
首页模板（taobao/indexmb.htm）：<br />
<asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" Rows="15" Columns="80" /><br />
<asp:Button ID="Button1" runat="server" Text="保存首页模板" OnClick="Button1_Click" /><br />
文章模板（taobao/leimb.htm）：<br />
<asp:TextBox ID="TextBox2" runat="server" TextMode="MultiLine" Rows="15" Columns="80" /><br />
<asp:Button ID="Button2" runat="server" Text="保存文章模板" OnClick="Button2_Click" /><br />
<asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="../taobao/index.htm" Target="_blank">查看首页</asp:HyperLink>
<asp:Button ID="Button3" runat="server" Text="生成首页" OnClick="Button3_Click" />
<asp:Button ID="Button4" runat="server" Text="生成文本文件" OnClick="Button4_Click" />
</form>
</body>
</html>
