<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Empleado_Administracion_FechasEspecialesDiasProfesion" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:DropDownList ID="ddlAnos" runat="server" OnSelectedIndexChanged="ddlAnos_SelectedIndexChanged"></asp:DropDownList>
<asp:GridView ID="grvFechaEspecial" runat="server"></asp:GridView>
<asp:GridView ID="grvFechaEspecialProfesion" runat="server"></asp:GridView>
<asp:LinkButton ID="btnGuardar" Text="Guardar" runat="server" OnClick="btnGuardar_Click"></asp:LinkButton>
<asp:DropDownList ID="ddlProfesion" runat="server" OnSelectedIndexChanged="ddlProfesion_SelectedIndexChanged"></asp:DropDownList>
</asp:Content>
