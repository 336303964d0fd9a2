<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Empleado_PlanClase" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lbl_NombreClase" runat="server"></asp:Label>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:ImageButton ID="imgbtn_Atras" runat="server" AlternateText="Atrás" OnClick="imgbtn_Atras_Click"></asp:ImageButton>
<asp:GridView ID="GridView_PlanesClase" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanging="GridView_PlanesClase_SelectedIndexChanging" OnPageIndexChanging="GridView_PlanesClase_PageIndexChanging">
<Columns>
<asp:TemplateField HeaderText="Seleccione"><ItemTemplate><asp:CheckBox ID="ckSeleccione" runat="server" Checked='<%# Eval("isSelected") %>'></asp:CheckBox></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Código"><ItemTemplate><asp:Label ID="lblId" runat="server" Text='<%# Eval("IdPlan") %>'></asp:Label></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Description" HeaderText="Plan" />
<asp:BoundField DataField="Type" HeaderText="Tipo" />
<asp:BoundField DataField="Valid" HeaderText="Vigencia" />
<asp:BoundField DataField="Value" HeaderText="Valor" />
</Columns>
</asp:GridView>
<asp:LinqDataSource ID="LinqDataSource_PlanesClase" runat="server" OnSelecting="LinqDataSource_PlanesClase_Selecting"></asp:LinqDataSource>
<asp:Button ID="btnGuardar" Text="Guardar" runat="server" OnClick="btnGuardar_Click"></asp:Button>
</asp:Content>
