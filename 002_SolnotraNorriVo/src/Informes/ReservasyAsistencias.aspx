<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.ReservasyAsistencias" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server" />
<asp:HiddenField ID="hdEjercicios" runat="server" />
<asp:HiddenField ID="hdidedit" runat="server" />
<asp:DropDownList ID="ddlClases" runat="server" />
<input type="text" id="dtDesde" runat="server" />
<input type="text" id="dtHasta" runat="server" />
</asp:Content>
