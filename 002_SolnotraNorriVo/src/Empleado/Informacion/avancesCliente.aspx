<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informacion.Empleado_Informacion_avancesCliente" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdCdGimnasio" runat="server"></asp:HiddenField>
<asp:Image ID="imagenCliente" runat="server"></asp:Image>
<asp:Label ID="lblNombreUsuario" runat="server"></asp:Label>
</asp:Content>
