<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Reservas.CalendarioRespaldo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:DropDownList ID="txtSucursales" runat="server"></asp:DropDownList>
<asp:DropDownList ID="ddl_Clases" runat="server"></asp:DropDownList>
<asp:DropDownList ID="ddl_Profesores" runat="server"></asp:DropDownList>
<asp:HiddenField ID="hfPosicion" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hidden_cdclase" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hidden_cdhorario_clase" runat="server"></asp:HiddenField>
<asp:DropDownList ID="DropDownList_PlanActual" runat="server"></asp:DropDownList>
<asp:DropDownList ID="DropDownList_Intensidad" runat="server"></asp:DropDownList>
<asp:Panel ID="Panel1" runat="server"></asp:Panel>
<asp:CheckBox ID="chkReservaMasiva" runat="server"></asp:CheckBox>
<asp:Panel ID="btn" runat="server"></asp:Panel>
</asp:Content>
