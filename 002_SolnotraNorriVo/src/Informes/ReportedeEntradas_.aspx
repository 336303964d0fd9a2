<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.ReportedeEntradas_" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server" />
<asp:DropDownList ID="ddlSucursales" runat="server" />
<asp:DropDownList ID="ddlProfesionales" runat="server" />
<asp:TextBox ID="txtVigenciaInicial" runat="server" />
<asp:TextBox ID="txtVigenciaFinal" runat="server" />
</asp:Content>
