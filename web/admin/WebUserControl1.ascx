<%@ Control Language="C#" Inherits="Site.admin.WebUserControl1" %>
<asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="yhgl.aspx">用户管理</asp:HyperLink>
<asp:HyperLink ID="HyperLink3" runat="server" NavigateUrl="tsxxxg.aspx">特殊信息</asp:HyperLink>
<asp:HyperLink ID="HyperLink2" runat="server" NavigateUrl="tpgl.aspx">图片管理</asp:HyperLink>
<asp:HyperLink ID="HyperLink4" runat="server" NavigateUrl="jbgl.aspx">举报管理</asp:HyperLink>
<asp:HyperLink ID="HyperLink5" runat="server" NavigateUrl="wzsh.aspx">网站审核</asp:HyperLink>
<asp:HyperLink ID="HyperLink9" runat="server" NavigateUrl="scbjdxx.aspx">编辑删除信息</asp:HyperLink>
<asp:HyperLink ID="HyperLink6" runat="server" NavigateUrl="lbtj.aspx">类别添加</asp:HyperLink>
<asp:HyperLink ID="HyperLink10" runat="server" NavigateUrl="taobao.aspx">模板管理</asp:HyperLink>
<asp:HyperLink ID="HyperLink11" runat="server" NavigateUrl="hywzwjgl.aspx">网站文件管理</asp:HyperLink>
<asp:HyperLink ID="HyperLink7" runat="server" NavigateUrl="mimaxg.aspx">密码修改</asp:HyperLink>
<asp:HyperLink ID="HyperLink8" runat="server" NavigateUrl="ylfsong.aspx">邮件群发</asp:HyperLink>
<asp:Button ID="Button1" runat="server" Text="退出登录" OnClick="Button1_Click" CausesValidation="false" />
<hr />
