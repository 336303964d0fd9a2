<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Reservas.Empleado_Reservas_ReservarEmpleado" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="Label_ClienteReserva" runat="server"></asp:Label>
<asp:HiddenField ID="hidengimnasio" runat="server"></asp:HiddenField>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:DropDownList ID="DropDownList_Clases" runat="server"></asp:DropDownList>
<asp:DropDownList ID="ddlInstructor" runat="server"></asp:DropDownList>
</asp:Content>
