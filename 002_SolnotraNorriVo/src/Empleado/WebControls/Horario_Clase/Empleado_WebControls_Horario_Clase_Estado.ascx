<%@ Control Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Empleado.WebControls.Horario_Clase.Empleado_WebControls_Horario_Clase_Estado" %>
<asp:DropDownList ID="DropDownList_Estado" runat="server"></asp:DropDownList>
