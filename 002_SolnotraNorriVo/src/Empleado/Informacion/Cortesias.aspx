<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informacion.Empleado_Informacion_Cortesias" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server" />
<asp:HiddenField ID="hdEjercicios" runat="server" />
<asp:HiddenField ID="hdidedit" runat="server" />
</asp:Content>
