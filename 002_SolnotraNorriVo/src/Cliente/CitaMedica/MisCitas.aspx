<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.CitaMedica.Cliente_CitaMedica_MisCitas" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdCdGimnasio" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdEmpresa" runat="server"></asp:HiddenField>
</asp:Content>
