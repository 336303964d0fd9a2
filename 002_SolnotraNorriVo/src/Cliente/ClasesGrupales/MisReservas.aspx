<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.ClasesGrupales.Cliente_Mis_Reservas_MisReservas" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:GridView ID="GridView_Reservas" runat="server" OnRowDataBound="GridView_Reservas_RowDataBound"></asp:GridView>
<asp:LinqDataSource ID="LinqDataSource_MisReservas" runat="server" OnSelecting="LinqDataSource_MisReservas_Selecting"></asp:LinqDataSource>
</asp:Content>
