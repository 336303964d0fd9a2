<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Entrenador.Empleado_Entrenador_MaestroEjerciciosAdmin" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdEjercicios" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdidedit" runat="server"></asp:HiddenField>
<asp:TextBox ID="txtDescripcionMaestroAnterior" runat="server"></asp:TextBox>
<asp:TextBox ID="txtDescripcionMaestro" runat="server"></asp:TextBox>
<asp:TextBox ID="txtUbicacion" runat="server"></asp:TextBox>
<asp:TextBox ID="txtObservacion" runat="server"></asp:TextBox>
<asp:DropDownList ID="ddlTipoEjercicio" runat="server"></asp:DropDownList>
<asp:DropDownList ID="ddlGrupoMuscular" runat="server"></asp:DropDownList>
</asp:Content>
