<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_PaymentGateway_PaymentGateway" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>NorriVo</title>
</head>
<body>
<form runat="server">
</form>
</body>
</html>
