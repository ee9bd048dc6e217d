<%@ Page Language="C#" AutoEventWireup="false" Inherits="WAHIO.WebForm1" %>
<html>
<head><title>Copyright search</title></head>
<body>
<h3><asp:Label id="Label3" runat="server" /></h3>
<asp:DataGrid id="DataGrid1" runat="server" />
<pre><asp:Label id="Label1" runat="server" Visible="false" /></pre>
<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="Default.aspx">New search</asp:HyperLink>
</body>
</html>
