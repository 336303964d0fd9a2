<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Reservas.Cliente_ReservaConfirmacion" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:Image ID="Image_Gimnasio" runat="server"></asp:Image>
<asp:Label ID="Label_Nombre" runat="server"></asp:Label>
<asp:Label ID="Label_Clase" runat="server"></asp:Label>
<asp:Label ID="Label_Ubicacion" runat="server"></asp:Label>
<asp:Label ID="Label_FechaInicio" runat="server"></asp:Label>
<asp:Label ID="Label_FechaFinalizacion" runat="server"></asp:Label>
<asp:Label ID="Label_profesor" runat="server"></asp:Label>
<asp:Label ID="Label_DiasDisponibles" runat="server"></asp:Label>
<asp:Label ID="Label_FechaMaximaCancelacion" runat="server"></asp:Label>
<asp:Label ID="Label_Intensidad" runat="server"></asp:Label>
<asp:Label ID="Label_Plan" runat="server"></asp:Label>
<asp:Label ID="Label_TipoPlan" runat="server"></asp:Label>
<asp:Label ID="Label_Vigencia" runat="server"></asp:Label>
<asp:Label ID="Lable_MegasUtilizados" runat="server"></asp:Label>
<asp:Label ID="Label_MegasDisponibles" runat="server"></asp:Label>
<asp:Label ID="Label_UltimaReserva" runat="server"></asp:Label>
<asp:Image ID="Image_CodigoBarras" runat="server"></asp:Image>
<asp:Image ID="imgCod" runat="server"></asp:Image>
<asp:Label ID="Label_FechaActual" runat="server"></asp:Label>
</asp:Content>
