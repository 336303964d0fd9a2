<%@ Page Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Autoregistro.Autoregistro_Shop" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>NorriVo</title>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="Image1" runat="server"></asp:Image>
<asp:Image ID="Image2" runat="server"></asp:Image>
<asp:Image ID="Image3" runat="server"></asp:Image>
<asp:Image ID="img_DINERS" runat="server"></asp:Image>
<asp:Image ID="img_EXITO" runat="server"></asp:Image>
</form>
</body>
</html>
