<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.ConfiguracionCitas" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:TextBox ID="txt_DiasEntreCitasRiesgo" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_DiasEntreCitasNoRiesgo" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_EntradasSinCita" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_DiasSinCita" runat="server"></asp:TextBox>
<asp:Button ID="btn_Guardar" Text="Guardar" runat="server" OnClick="btn_Guardar_Click"></asp:Button>
</asp:Content>
