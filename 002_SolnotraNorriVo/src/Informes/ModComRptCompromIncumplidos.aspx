<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.ModComRptCompromIncumplidos" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server" />
Fecha inicial <asp:TextBox ID="TexBoxFechaIni" runat="server" TextMode="Date" />
Fecha final <asp:TextBox ID="TexBoxFechaFin" runat="server" TextMode="Date" />
<asp:LinkButton ID="Button2" Text="Consultar" runat="server" OnClick="btnConsultar_Click" />
<table id="tablaAusentismoMasivos" runat="server">
  <tr id="Tr1" runat="server">
    <td id="Td1" runat="server"></td>
  </tr>
  <tr id="Tr2" runat="server">
    <td id="Td2" runat="server"></td>
  </tr>
</table>
<asp:GridView ID="gridResultado" runat="server" AllowSorting="true" OnSorting="gridResultados_Sorting" />
</asp:Content>
