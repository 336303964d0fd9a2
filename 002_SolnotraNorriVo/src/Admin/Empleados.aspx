<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Admin.master" Inherits="Admin_Empleados" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdLogoBase64" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdcdgimnasio" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdlogoanterior" runat="server"></asp:HiddenField>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<select id="dllEmpresa"><%= ListEmpresa %></select>
</asp:Content>
