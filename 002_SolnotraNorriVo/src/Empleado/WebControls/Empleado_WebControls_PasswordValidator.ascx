<%@ Control Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Empleado.WebControls.Empleado_WebControls_PasswordValidator" %>
<asp:TextBox ID="TextBoxPass1" runat="server"></asp:TextBox>
<asp:TextBox ID="TextBoxPass2" runat="server"></asp:TextBox>
