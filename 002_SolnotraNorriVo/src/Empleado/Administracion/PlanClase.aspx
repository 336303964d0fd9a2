<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Empleado_PlanClase" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lbl_NombreClase" runat="server"></asp:Label>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:ImageButton ID="imgbtn_Atras" runat="server" OnClick="imgbtn_Atras_Click"></asp:ImageButton>
<asp:GridView ID="GridView_PlanesClase" runat="server" OnSelectedIndexChanging="GridView_PlanesClase_SelectedIndexChanging" OnPageIndexChanging="GridView_PlanesClase_PageIndexChanging"></asp:GridView>
<asp:LinqDataSource ID="LinqDataSource_PlanesClase" runat="server" OnSelecting="LinqDataSource_PlanesClase_Selecting"></asp:LinqDataSource>
<asp:Button ID="btnGuardar" Text="Guardar" runat="server" OnClick="btnGuardar_Click"></asp:Button>
<asp:ImageButton ID="btnDesasociar" runat="server" OnClick="btnDesasociar_Click"></asp:ImageButton>
</asp:Content>
