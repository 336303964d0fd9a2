<%@ Control Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Empleado.WebControls.Horario_Clase.Empleado_WebControls_Horario_Clase_SelectorHora" %>
<asp:DropDownList ID="DropDownList_Hora" runat="server"></asp:DropDownList>
<asp:DropDownList ID="DropDownList_Minutos" runat="server"></asp:DropDownList>
