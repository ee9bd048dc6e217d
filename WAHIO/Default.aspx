<%@ Page Language="C#" %>
<html>
<head><title>Copyright search</title></head>
<body>
<form action="WebForm1.aspx" method="get">
Search the copyright history monograph file (COHM) for: <input type="text" name="keyword" />
<input type="submit" value="Search" />
</form>
</body>
</html>
