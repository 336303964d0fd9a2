<%@ Page Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Autoregistro.ShopIniciodeSesion" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>NorriVo</title>
<script src="/Scripts/mensajes.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="imgLogoEmpresa" runat="server"></asp:Image>
</form>
</body>
</html>
