<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_Principal" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>NorriVo</title>
<script src="/Scripts/mensajes.js"></script>
</head>
<body>
<form runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
</form>
</body>
</html>
