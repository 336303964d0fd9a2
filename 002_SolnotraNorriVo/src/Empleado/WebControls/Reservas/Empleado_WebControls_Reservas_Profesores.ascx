<%@ Control Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Empleado.WebControls.Reservas.Empleado_WebControls_Reservas_Profesores" %>
<asp:DropDownList ID="DropDownList_Profesores" runat="server"></asp:DropDownList>
