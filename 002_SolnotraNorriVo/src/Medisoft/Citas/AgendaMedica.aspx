<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Medisoft.master" Inherits="Solnotra.NorriVo.Medisoft.Citas.AgendaMedica" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:DropDownList ID="ddlSucursales" runat="server"></asp:DropDownList>
<asp:DropDownList ID="ddlProfesionales" runat="server"></asp:DropDownList>
<asp:DropDownList ID="ddlEspecialidad" runat="server"></asp:DropDownList>
<input type="text" id="txtFechaDesde" runat="server" />
<input type="text" id="txtFechaHasta" runat="server" />
<asp:Label ID="lblAsignadas" runat="server"></asp:Label>
<asp:Label ID="lblDisponibles" runat="server"></asp:Label>
</asp:Content>
