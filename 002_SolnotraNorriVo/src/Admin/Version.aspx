<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_Version" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>NorriVo</title>
</head>
<body>
<form runat="server">
</form>
</body>
</html>
