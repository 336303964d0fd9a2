<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_IniciaSesion" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>NorriVo</title>
<script src="/Scripts/mensajes.js"></script>
</head>
<body>
<form runat="server">
<asp:Button ID="btnIniciar" runat="server" Text="Iniciar" OnClick="btnIniciar_Click"></asp:Button>
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:TextBox ID="txtNombre" runat="server"></asp:TextBox>
<asp:TextBox ID="txtPassword" runat="server" TextMode="Password"></asp:TextBox>
<asp:Button ID="btRegresar" runat="server" Text="Regresar" OnClick="btRegresar_Click"></asp:Button>
</form>
</body>
</html>
