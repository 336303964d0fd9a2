<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Medisoft.master" Inherits="Solnotra.NorriVo.Medisoft.Maestros.ConfigurarMaestros1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdIdMaestro" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdMaestro" runat="server"></asp:HiddenField>
<asp:TextBox ID="txtDescripcionMaestroAnterior" runat="server"></asp:TextBox>
<asp:TextBox ID="txtDescripcionMaestro" runat="server"></asp:TextBox>
</asp:Content>
