<%@ Control Language="C#" Inherits="_mivalia.flxx.FooterControl" %>
<hr />
<div>
<a href="../index.htm">网站首页</a>
<a href="../user/tjwzxx.aspx">提交网站</a>
<a href="../book.aspx">留言板</a><br />
分类信息网 版权所有
</div>
