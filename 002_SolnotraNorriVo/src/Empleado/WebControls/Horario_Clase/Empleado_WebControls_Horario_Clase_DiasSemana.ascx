<%@ Control Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Empleado.WebControls.Horario_Clase.Empleado_WebControls_Horario_Clase_DiasSemana" %>
<asp:DropDownList ID="DropDownList_Dias" runat="server"></asp:DropDownList>
