<%@ Application Inherits="WAHIO.Global" %>
