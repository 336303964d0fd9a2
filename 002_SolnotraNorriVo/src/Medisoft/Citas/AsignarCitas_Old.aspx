<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Medisoft.master" Inherits="Solnotra.NorriVo.Medisoft.Citas.AsignarCitas_Old" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:DropDownList ID="ddlSucursales" runat="server" OnSelectedIndexChanged="ddlSucursales_SelectedIndexChanged" AutoPostBack="true"></asp:DropDownList>
<asp:DropDownList ID="ddlProfesionales" runat="server" OnSelectedIndexChanged="ddlProfesionales_SelectedIndexChanged" AutoPostBack="true"></asp:DropDownList>
</asp:Content>
