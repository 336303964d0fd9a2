<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Medisoft.master" Inherits="Solnotra.NorriVo.Medisoft.Anamnesis.ConfigurarAnamnesis" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:TextBox ID="txtPreguntaSeleccion" runat="server"></asp:TextBox>
<asp:HiddenField ID="hdIdPreguntaSeleccionada" runat="server"></asp:HiddenField>
</asp:Content>
