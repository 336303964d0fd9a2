<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.Cliente_MisReservas" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:GridView ID="GridView_Reservas" runat="server" OnRowDataBound="GridView_Reservas_RowDataBound" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="nombre" HeaderText="Clase" />
<asp:BoundField DataField="fecha_clase" HeaderText="Fecha" />
<asp:BoundField DataField="suc_strNombre" HeaderText="Sede" />
<asp:BoundField DataField="emp_nombre" HeaderText="Profesor" />
<asp:BoundField DataField="emp_primer_apellido" HeaderText="" />
<asp:BoundField DataField="ubi_reserva" HeaderText="Ubicación" />
<asp:BoundField DataField="estado" HeaderText="Estado" />
<asp:BoundField DataField="megas_utilizadas" HeaderText="Megas" />
<asp:BoundField DataField="tiq_utilizados" HeaderText="Tiquetes" />
<asp:TemplateField><ItemTemplate>
<asp:ImageButton ID="btnVerTiquete" runat="server" AlternateText="Ver tiquete" CommandArgument='<%# Eval("cdreserva") %>' OnClick="btnVerTiquete_Click" />
<asp:ImageButton ID="btnAnularReserva" runat="server" AlternateText="Anular" CommandArgument='<%# Eval("cdreserva") %>' OnClick="btnAnularReserva_Click" />
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:LinqDataSource ID="LinqDataSource_MisReservas" runat="server" ContextTypeName="NorriVo.Core.DAL.AbstractEntityDataContext" TableName="vw_ListaMisReservas" OnSelecting="LinqDataSource_MisReservas_Selecting"></asp:LinqDataSource>
</asp:Content>
