<%@ Page Language="C#" AutoEventWireup="true" Inherits="PaymentGateway_PAYU_PAYUSubscription" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>NorriVo</title>
</head>
<body>
<form id="form" runat="server">
<asp:TextBox ID="txtNameCard" runat="server"></asp:TextBox>
<asp:TextBox ID="txtIDCard" runat="server"></asp:TextBox>
</form>
</body>
</html>
