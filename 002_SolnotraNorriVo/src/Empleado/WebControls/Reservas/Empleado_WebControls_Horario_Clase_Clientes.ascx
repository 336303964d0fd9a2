<%@ Control Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Empleado.WebControls.Reservas.Empleado_WebControls_Horario_Clase_Clientes" %>
<asp:DropDownList ID="DropDownList_Clientes" runat="server"></asp:DropDownList>
