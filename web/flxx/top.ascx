<%@ Control Language="C#" Inherits="_mivalia.flxx.TopBarControl" %>
<div>
<b>分类信息网 网址导航</b>
<a href="../index.htm">网站首页</a>
<a href="../user/tjwzxx.aspx">提交网站</a>
<a href="../book.aspx">留言板</a>
</div>
<hr />
