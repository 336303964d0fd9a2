<%@ Page Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Autoregistro.OpenPay.OpenPayRecurrente" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>NorriVo</title>
</head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
