<%@ Control Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Empleado.WebControls.Horario_Clase.Empleado_WebControls_Horario_Clase_Profesores" %>
<asp:DropDownList ID="DropDownList_Profesores" runat="server"></asp:DropDownList>
