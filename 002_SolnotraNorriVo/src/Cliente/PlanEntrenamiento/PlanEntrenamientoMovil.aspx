<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.PlanEntrenamiento.PlanEntrenamientoMovil" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="gymHidden" runat="server"></asp:HiddenField>
<asp:HiddenField ID="identificationHidden" runat="server"></asp:HiddenField>
</asp:Content>
