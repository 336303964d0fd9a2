<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Empleado_ModComConfigEnvios" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:Literal ID="ltrlMesaje" runat="server"></asp:Literal>
<asp:TextBox ID="TexBoxActvidadNDias" runat="server"></asp:TextBox>
<asp:TextBox ID="TexBoxActvidadNDias0" runat="server"></asp:TextBox>
<asp:TextBox ID="TextBox1" runat="server"></asp:TextBox>
<asp:TextBox ID="TextBox2" runat="server"></asp:TextBox>
<asp:TextBox ID="TextBox3" runat="server"></asp:TextBox>
<asp:TextBox ID="TextBox4" runat="server"></asp:TextBox>
<asp:Button ID="btnGuardar" Text="Guardar" runat="server" OnClick="btnGuardar_Click"></asp:Button>
<asp:Button ID="btnCancelar" Text="Cancelar" runat="server" OnClick="btnCancelar_Click"></asp:Button>
</asp:Content>
