<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Medisoft.master" Inherits="Solnotra.NorriVo.Medisoft.Paciente.AtenderPaciente1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
</asp:Content>
