<%@ Page Language="C#" Inherits="Site.user.EditSiteLinkPage" %>
<html>
<head id="Head1" runat="server"><title>修改推荐网站</title></head>
<body>
<form id="form1" runat="server">
当前用户：<asp:Label ID="Label1" runat="server" /><br />
网站名称：<asp:TextBox ID="TextBox2" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox2" ErrorMessage="请输入网站名称" /><br />
网站地址：<asp:TextBox ID="TextBox3" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox3" ErrorMessage="请输入网站地址" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox3" ValidationExpression="http(s)?://([\w-]+\.)+[\w-]+(/[\w- ./?%&=]*)?" ErrorMessage="网址格式不正确" /><br />
网站类别：<asp:DropDownList ID="DropDownList1" runat="server">
<asp:ListItem>请选择</asp:ListItem>
<asp:ListItem>新闻</asp:ListItem>
<asp:ListItem>购物</asp:ListItem>
<asp:ListItem>娱乐</asp:ListItem>
</asp:DropDownList><br />
所在城市：<asp:DropDownList ID="DropDownList2" runat="server">
<asp:ListItem>请选择</asp:ListItem>
<asp:ListItem>北京</asp:ListItem>
<asp:ListItem>上海</asp:ListItem>
<asp:ListItem>广州</asp:ListItem>
</asp:DropDownList><br />
网站简介：<asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" /><br />
验证码：<asp:TextBox ID="TextBox4" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox4" ErrorMessage="请输入验证码" />
<asp:Label ID="Label2" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
<asp:CheckBox ID="CheckBox1" runat="server" Text="我已阅读并同意本站协议" /><br />
<asp:Button ID="Button2" runat="server" Text="退出登录" OnClick="Button2_Click" CausesValidation="false" />
</form>
</body>
</html>
