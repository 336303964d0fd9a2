<%@ Control Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Empleado.WebControls.Horario_Clase.Empleado_WebControls_Horario_Clase_HorarioCalseEditInsert" %>
<asp:Literal ID="Literal_Mensaje" runat="server"></asp:Literal>
<asp:DetailsView ID="DetailsView_HorarioClase" runat="server" OnItemInserting="DetailsView_HorarioClase_ItemInserting" OnItemUpdating="DetailsView_HorarioClase_ItemUpdating" OnItemUpdated="DetailsView_HorarioClase_ItemUpdated" OnItemInserted="DetailsView_HorarioClase_ItemInserted"></asp:DetailsView>
<asp:ObjectDataSource ID="ObjectDataSource_HorarioClase" runat="server"></asp:ObjectDataSource>
<asp:ImageButton ID="btnCancelar" runat="server" OnClick="btnCancelar_Click"></asp:ImageButton>
