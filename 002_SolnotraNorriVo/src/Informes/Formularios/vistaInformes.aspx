<%@ Page Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Informes.Formularios.vistaFacturaporTurno" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Literal ID="ltrlMensaje" runat="server" />
</form>
</body>
</html>
