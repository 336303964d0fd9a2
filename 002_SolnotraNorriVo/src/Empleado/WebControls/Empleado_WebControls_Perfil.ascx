<%@ Control Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Empleado.WebControls.Empleado_WebControls_Perfil" %>
<asp:DropDownList ID="DropDownList1" runat="server"></asp:DropDownList>
