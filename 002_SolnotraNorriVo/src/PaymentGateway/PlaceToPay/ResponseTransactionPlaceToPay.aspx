<%@ Page Language="C#" AutoEventWireup="true" Inherits="PaymentGateway_PlaceToPay_ResponseTransactionPlaceToPay" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>NorriVo</title>
</head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
