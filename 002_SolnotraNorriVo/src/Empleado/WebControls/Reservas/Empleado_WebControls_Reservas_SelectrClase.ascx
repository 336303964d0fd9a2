<%@ Control Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Empleado.WebControls.Reservas.Empleado_WebControls_Reservas_SelectrClase" %>
<asp:DropDownList ID="DropDownList1" runat="server"></asp:DropDownList>
