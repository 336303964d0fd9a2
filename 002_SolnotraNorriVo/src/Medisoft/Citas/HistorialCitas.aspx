<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Medisoft.master" Inherits="Solnotra.NorriVo.Medisoft.Citas.HistorialCitas" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:DropDownList ID="ddlSucursales" runat="server"></asp:DropDownList>
<asp:DropDownList ID="ddlProfesionales" runat="server"></asp:DropDownList>
<asp:DropDownList ID="txtSucursal" runat="server"></asp:DropDownList>
<asp:TextBox ID="txtVigenciaInicial" runat="server"></asp:TextBox>
<asp:TextBox ID="txtVigenciaFinal" runat="server"></asp:TextBox>
</asp:Content>
