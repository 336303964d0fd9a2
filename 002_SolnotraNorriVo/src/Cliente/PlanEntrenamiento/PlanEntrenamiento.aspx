<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.PlanEntrenamiento.Cliente_PlanEntrenamiento_PlanEntrenamiento" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:LinkButton ID="btEnviarCorreo" Text="Enviar correo" runat="server" OnClick="btEnviarCorreo_Click"></asp:LinkButton>
</asp:Content>
