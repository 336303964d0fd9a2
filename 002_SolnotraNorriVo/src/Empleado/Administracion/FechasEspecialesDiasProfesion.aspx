<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Empleado_Administracion_FechasEspecialesDiasProfesion" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:DropDownList ID="ddlAnos" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlAnos_SelectedIndexChanged"></asp:DropDownList>
<asp:GridView ID="grvFechaEspecial" runat="server" AutoGenerateColumns="false"><Columns>
<asp:BoundField DataField="strDescFecha" HeaderText="Fecha especial" />
<asp:TemplateField HeaderText="Fecha"><ItemTemplate><asp:TextBox ID="txtFecha" runat="server" Text='<%# Eval("strFechaEspecial") %>'></asp:TextBox></ItemTemplate></asp:TemplateField>
</Columns></asp:GridView>
<asp:GridView ID="grvFechaEspecialProfesion" runat="server" AutoGenerateColumns="false"><Columns>
<asp:TemplateField HeaderText="Profesión"><ItemTemplate><asp:DropDownList ID="ddlProfesion" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlProfesion_SelectedIndexChanged"></asp:DropDownList></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Fecha"><ItemTemplate><asp:TextBox ID="txtFecha" runat="server" Text='<%# Eval("strFechaEspecial") %>'></asp:TextBox></ItemTemplate></asp:TemplateField>
</Columns></asp:GridView>
<asp:LinkButton ID="btnGuardar" Text="Guardar" runat="server" OnClick="btnGuardar_Click"></asp:LinkButton>
</asp:Content>
