<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.Cliente_ReservaCitaMedica" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Panel ID="contenedorBreadCrumbs" runat="server"></asp:Panel>
<asp:Panel ID="contenedorPrincipal" runat="server"></asp:Panel>
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdFoto" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdFechaCita" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdHoraInicioCita" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdHoraFinCita" runat="server"></asp:HiddenField>
<asp:TextBox ID="txtNombreCliente" runat="server"></asp:TextBox>
<asp:Panel ID="divContenedorApto" runat="server"></asp:Panel>
<asp:LinkButton ID="lnkConsentimiento" Text="Consentimiento" runat="server" OnClick="lnkConsentimiento_Click"></asp:LinkButton>
<asp:TextBox ID="txtFechaInicio" runat="server"></asp:TextBox>
<asp:LinkButton ID="lnkSiguiente" Text="Siguiente" runat="server"></asp:LinkButton>
<asp:Panel ID="divContenedorCalendario" runat="server"></asp:Panel>
<asp:TextBox ID="txtSucursal" runat="server"></asp:TextBox>
<asp:DropDownList ID="ddlProfesionales" runat="server"></asp:DropDownList>
<asp:TextBox ID="txtFechaCita" runat="server"></asp:TextBox>
<asp:LinkButton ID="lnkReservar" Text="Reservar" runat="server" OnClick="lnkReservar_Click"></asp:LinkButton>
</asp:Content>
