<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.ClasesGrupales.Cliente_ClasesGrupales_ReservaInsert" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hfPosicion" runat="server"></asp:HiddenField>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:Image ID="Image_Clase" runat="server"></asp:Image>
<asp:Label ID="Label_ClienteReserva" runat="server"></asp:Label>
<asp:TextBox ID="Label_Fecha" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_Clase" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_CupoDis" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_LimiteCan" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_LimiteRes" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_LimiteResHasta" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_HoraInicio" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_HoraFin" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_profesor" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_TipoClase" runat="server"></asp:TextBox>
<div id="divTiquetesDisponibles" runat="server"></div>
<asp:TextBox ID="lblTiquetesDisponibles" runat="server"></asp:TextBox>
<div id="divPuntosDisponibles" runat="server"></div>
<asp:TextBox ID="lblPuntosDisponibles" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_megas_dispo" runat="server"></asp:TextBox>
<asp:Label ID="Label_tiqmegasDis" runat="server"></asp:Label>
<asp:TextBox ID="Label_Megas" runat="server"></asp:TextBox>
<asp:Label ID="Label_tiq_megas" runat="server"></asp:Label>
<asp:TextBox ID="Label_procentajeCancela" runat="server"></asp:TextBox>
<asp:Label ID="lblcancela" runat="server"></asp:Label>
<asp:TextBox ID="lblbitUbicaciones" runat="server"></asp:TextBox>
<asp:HiddenField ID="hidden_cdclase" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hidden_cdhorario_clase" runat="server"></asp:HiddenField>
<asp:DropDownList ID="DropDownList_PlanActual" runat="server" DataValueField="IdPlan" DataTextField="PlanName"></asp:DropDownList>
<asp:DropDownList ID="DropDownList_Intensidad" runat="server" OnSelectedIndexChanged="DropDownList_Intensidad_SelectedIndexChanged" AutoPostBack="true"></asp:DropDownList>
<asp:Panel ID="Panel1" runat="server"></asp:Panel>
<span id="posicionElegida"></span>
<script type="text/javascript">
  // Each free position of the class calls reservar(n): the booking takes the position from hfPosicion.
  function reservar(n) {
    document.getElementById('<%= hfPosicion.ClientID %>').value = n;
    document.getElementById('posicionElegida').innerText = 'Posición ' + n;
  }
</script>
<asp:LinkButton ID="btnReservar" Text="Reservar" runat="server" OnClick="btnReservar_Click"></asp:LinkButton>
<asp:TextBox ID="TexfechaDesde" runat="server"></asp:TextBox>
<asp:TextBox ID="TexfechaHasta" runat="server"></asp:TextBox>
<asp:CheckBox ID="chkReservaMasiva" runat="server"></asp:CheckBox>
</asp:Content>
