<%@ Page Language="C#" Inherits="Site.admin.CategoryManagePage" %>
<html>
<head><title>类别添加</title></head>
<body>
<form id="form1" runat="server">
大类：<asp:TextBox ID="TextBox1" runat="server" />
<asp:Button ID="Button1" runat="server" Text="添加大类" OnClick="Button1_Click" /><br />
小类：<asp:TextBox ID="TextBox2" runat="server" />
所属大类：<asp:DropDownList ID="DropDownList1" runat="server" DataSourceID="AccessDataSource1" DataTextField="dalei" DataValueField="id" />
<asp:AccessDataSource ID="AccessDataSource1" runat="server" DataFile="~/App_Data/hyxx.db" SelectCommand="SELECT id, dalei FROM dlei" />
<asp:Button ID="Button2" runat="server" Text="添加小类" OnClick="Button2_Click" /><br />
<asp:GridView ID="GridView1" runat="server" DataSourceID="AccessDataSource2" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="xiaolei" HeaderText="小类" />
<asp:BoundField DataField="dalei" HeaderText="所属大类" />
</Columns>
</asp:GridView>
<asp:AccessDataSource ID="AccessDataSource2" runat="server" DataFile="~/App_Data/hyxx.db" SelectCommand="SELECT xlei.id, xlei.xiaolei, dlei.dalei FROM xlei, dlei WHERE xlei.biaoshi = dlei.id ORDER BY xlei.id" />
</form>
</body>
</html>
