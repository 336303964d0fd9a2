<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Reservas.Empleado_Reservas_ReservaInsert" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hfPosicion" runat="server"></asp:HiddenField>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:Image ID="Image_Clase" runat="server"></asp:Image>
<asp:Label ID="Label_ClienteReserva" runat="server"></asp:Label>
<asp:Label ID="Label_Fecha" runat="server"></asp:Label>
<asp:Label ID="Label_Clase" runat="server"></asp:Label>
<asp:Label ID="Label_CupoDis" runat="server"></asp:Label>
<asp:Label ID="Label_LimiteRes" runat="server"></asp:Label>
<asp:Label ID="Label_LimiteResHasta" runat="server"></asp:Label>
<asp:Label ID="Label_LimiteCan" runat="server"></asp:Label>
<asp:Label ID="Label_HoraInicio" runat="server"></asp:Label>
<asp:Label ID="Label_HoraFin" runat="server"></asp:Label>
<asp:Label ID="Label_profesor" runat="server"></asp:Label>
<asp:Label ID="Label_TipoClase" runat="server"></asp:Label>
<div id="divTiquetesDisponibles" runat="server"></div>
<asp:Label ID="lblTiquetesDisponibles" runat="server"></asp:Label>
<div id="divPuntosDisponibles" runat="server"></div>
<asp:Label ID="lblPuntosDisponibles" runat="server"></asp:Label>
<asp:Label ID="Label_tiqmegasDis" runat="server"></asp:Label>
<asp:Label ID="Label_megas_dispo" runat="server"></asp:Label>
<asp:Label ID="Label_tiq_megas" runat="server"></asp:Label>
<asp:Label ID="Label_Megas" runat="server"></asp:Label>
<asp:Label ID="Label_lblprocentajeCancela" runat="server"></asp:Label>
<asp:Label ID="Label_procentajeCancela" runat="server"></asp:Label>
<asp:Label ID="lblbitUbicaciones" runat="server"></asp:Label>
<asp:HiddenField ID="hidden_cdclase" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hidden_cdhorario_clase" runat="server"></asp:HiddenField>
<asp:DropDownList ID="DropDownList_Intensidad" runat="server" OnSelectedIndexChanged="DropDownList_Intensidad_SelectedIndexChanged"></asp:DropDownList>
<asp:Panel ID="Panel1" runat="server"></asp:Panel>
<asp:Button ID="btnReservar" Text="Reservar" runat="server"></asp:Button>
<asp:TextBox ID="TexfechaDesde" runat="server"></asp:TextBox>
<asp:TextBox ID="TexfechaHasta" runat="server"></asp:TextBox>
<asp:CheckBox ID="chkReservaMasiva" runat="server"></asp:CheckBox>
</asp:Content>
