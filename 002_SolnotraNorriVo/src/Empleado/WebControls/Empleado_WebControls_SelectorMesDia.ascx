<%@ Control Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Empleado.WebControls.Empleado_WebControls_SelectorMesDia" %>
<asp:DropDownList ID="DropDownList_Mes" runat="server"></asp:DropDownList>
<asp:DropDownList ID="DropDownList_Dia" runat="server"></asp:DropDownList>
