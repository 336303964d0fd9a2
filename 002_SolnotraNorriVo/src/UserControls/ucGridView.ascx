<%@ Control Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.UserControls.ucGridView" %>
<asp:GridView ID="gvPrueba" runat="server" DataKeyNames="Id" AllowPaging="true" OnRowDataBound="gvPrueba_RowDataBound" OnRowCommand="gvPrueba_RowCommand" OnPageIndexChanging="gvPrueba_PageIndexChanging">
  <Columns>
    <asp:TemplateField>
      <ItemTemplate>
        <asp:ImageButton ID="btnEditarClase" runat="server" CommandName="btnEditarClase" AlternateText="Editar" />
        <asp:ImageButton ID="btnHorariosClase" runat="server" CommandName="btnHorariosClase" AlternateText="Horarios" />
        <asp:ImageButton ID="btnPlanesClase" runat="server" CommandName="btnPlanesClase" AlternateText="Planes" />
        <asp:ImageButton ID="btnAnularClase" runat="server" CommandName="btnAnularClase" AlternateText="Anular" />
      </ItemTemplate>
    </asp:TemplateField>
  </Columns>
</asp:GridView>
