<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Recurrencia" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:DropDownList ID="ddl_Reintentos" runat="server" OnSelectedIndexChanged="ddl_Reintentos_SelectedIndexChanged"></asp:DropDownList>
<asp:RadioButton ID="rbtn_Dias" runat="server" OnCheckedChanged="rbtn_Dias_CheckedChanged"></asp:RadioButton>
<asp:RadioButton ID="rbtn_Fechas" runat="server" OnCheckedChanged="rbtn_Fechas_CheckedChanged"></asp:RadioButton>
<div id="Div_Dias" runat="server"></div>
<asp:TextBox ID="txt_Numero_Dias" runat="server"></asp:TextBox>
<div id="Div_Fechas" runat="server"></div>
<asp:GridView ID="grv_Fechas" runat="server"></asp:GridView>
<asp:Button ID="btnCancelar" Text="Cancelar" runat="server" OnClick="btnCancelar_Click"></asp:Button>
<asp:Button ID="btnGuardar" Text="Guardar" runat="server" OnClick="btnGuardar_Click"></asp:Button>
</asp:Content>
