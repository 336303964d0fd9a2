<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Empleado_UsuarioInsert" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:ImageButton ID="imgbtn_Atras" runat="server" OnClick="imgbtn_Atras_Click"></asp:ImageButton>
<div id="divCrear" runat="server"></div>
<asp:Label ID="lbl_Usuario" runat="server"></asp:Label>
<asp:TextBox ID="txt_Correo" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_Password" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_PasswordConf" runat="server"></asp:TextBox>
<asp:CheckBox ID="chkProgram" runat="server"></asp:CheckBox>
<asp:Button ID="btn_Cancelar" Text="Cancelar" runat="server" OnClick="btn_Cancelar_Click"></asp:Button>
<asp:Button ID="btn_Guardar" Text="Guardar" runat="server" OnClick="btn_Guardar_Click"></asp:Button>
<asp:GridView ID="grv_Empleados" runat="server"></asp:GridView>
<asp:SqlDataSource ID="sds_Empleados" runat="server" ConnectionString="<%$ ConnectionStrings:strConexionSYLATO %>"><SelectParameters><asp:Parameter Name="cdgimnasio" /></SelectParameters></asp:SqlDataSource>
<asp:ImageButton ID="imgbtn_Agregar" runat="server" OnClick="imgbtn_Agregar_Click"></asp:ImageButton>
</asp:Content>
