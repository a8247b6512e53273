<%@ Page Language="C#" Inherits="Site.user.VipPublishPage" ValidateRequest="false" %>
<%@ Register Assembly="Site" Namespace="FreeTextBoxControls" TagPrefix="FTB" %>
<html>
<head id="Head1" runat="server"><title>VIP发布信息</title></head>
<body>
<form id="form1" runat="server">
标题：<asp:TextBox ID="TextBox1" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请输入标题" /><br />
类别：<asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="true" DataSourceID="AccessDataSource1" DataTextField="dalei" DataValueField="id" />
<asp:AccessDataSource ID="AccessDataSource1" runat="server" DataFile="~/App_Data/hyxx.db" SelectCommand="select * from dlei" />
<asp:DropDownList ID="DropDownList3" runat="server" DataSourceID="AccessDataSource2" DataTextField="xiaolei" DataValueField="xiaolei" />
<asp:AccessDataSource ID="AccessDataSource2" runat="server" DataFile="~/App_Data/hyxx.db" SelectCommand="select * from xlei where biaoshi=?">
<SelectParameters><asp:ControlParameter Name="biaoshi" ControlID="DropDownList2" PropertyName="SelectedValue" /></SelectParameters>
</asp:AccessDataSource><br />
<asp:CheckBox ID="CheckBox1" runat="server" Text="推荐" /><br />
图片：<asp:FileUpload ID="FileUpload1" runat="server" /><br />
内容：<FTB:FreeTextBox ID="FreeTextBox1" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="FreeTextBox1" ErrorMessage="请输入内容" /><br />
关键字：<asp:TextBox ID="TextBox6" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox6" ErrorMessage="请输入关键字" /><br />
描述：<asp:TextBox ID="TextBox5" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="TextBox5" ErrorMessage="请输入描述" /><br />
联系人：<asp:TextBox ID="TextBox4" runat="server" /><br />
联系电话：<asp:TextBox ID="TextBox2" runat="server" /><br />
手机：<asp:TextBox ID="TextBox8" runat="server" /><br />
MSN：<asp:TextBox ID="TextBox10" runat="server" /><br />
QQ：<asp:TextBox ID="TextBox3" runat="server" /><br />
电子邮件：<asp:TextBox ID="TextBox7" runat="server" /><br />
所在城市：<asp:TextBox ID="TextBox15" runat="server" />
<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged">
<asp:ListItem>北京</asp:ListItem>
<asp:ListItem>上海</asp:ListItem>
<asp:ListItem>广州</asp:ListItem>
</asp:DropDownList>
<asp:RequiredFieldValidator ID="RequiredFieldValidator10" runat="server" ControlToValidate="TextBox15" ErrorMessage="请选择城市" /><br />
地址：<asp:TextBox ID="TextBox14" runat="server" /><br />
有效天数：<asp:TextBox ID="TextBox9" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="TextBox9" ErrorMessage="请输入有效天数" />
<asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="TextBox9" Type="Integer" MinimumValue="1" MaximumValue="365" ErrorMessage="有效天数为1到365天" /><br />
您的IP：<asp:Label ID="Label2" runat="server" /><br />
验证码：<asp:TextBox ID="TextBox11" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="TextBox11" ErrorMessage="请输入验证码" /><br />
<asp:Button ID="Button1" runat="server" Text="发布" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="退出登录" OnClick="Button2_Click" CausesValidation="false" />
</form>
</body>
</html>
