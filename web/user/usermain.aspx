<%@ Page Language="C#" Inherits="Site.user.usermain" %>
<html>
<head id="Head1" runat="server"><title>修改资料</title></head>
<body>
<form id="form1" runat="server">
用户名：<asp:TextBox ID="TextBox1" runat="server" ReadOnly="true" /><br />
原密码：<asp:TextBox ID="TextBox2" runat="server" TextMode="Password" />（不修改密码请留空）<br />
新密码：<asp:TextBox ID="TextBox3" runat="server" TextMode="Password" /><br />
确认新密码：<asp:TextBox ID="TextBox4" runat="server" TextMode="Password" /><br />
电子邮件：<asp:TextBox ID="TextBox5" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox5" ErrorMessage="请输入电子邮件" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox5" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="电子邮件格式不正确" /><br />
所在城市：<asp:TextBox ID="TextBox13" runat="server" />
<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged">
<asp:ListItem>北京</asp:ListItem>
<asp:ListItem>上海</asp:ListItem>
<asp:ListItem>广州</asp:ListItem>
</asp:DropDownList>
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox13" ErrorMessage="请选择城市" /><br />
地址：<asp:TextBox ID="TextBox6" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox6" ErrorMessage="请输入地址" /><br />
简介：<asp:TextBox ID="TextBox7" runat="server" TextMode="MultiLine" /><br />
真实姓名：<asp:TextBox ID="TextBox8" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="TextBox8" ErrorMessage="请输入真实姓名" /><br />
性别：<asp:RadioButton ID="RadioButton1" runat="server" GroupName="sex" Text="男" />
<asp:RadioButton ID="RadioButton2" runat="server" GroupName="sex" Text="女" /><br />
电话：<asp:TextBox ID="TextBox9" runat="server" /><br />
手机：<asp:TextBox ID="TextBox10" runat="server" /><br />
QQ：<asp:TextBox ID="TextBox11" runat="server" /><br />
MSN：<asp:TextBox ID="TextBox12" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="退出登录" OnClick="Button2_Click" CausesValidation="false" />
</form>
</body>
</html>
