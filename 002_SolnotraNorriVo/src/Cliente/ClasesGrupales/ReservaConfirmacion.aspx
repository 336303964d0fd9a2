<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.ClasesGrupales.Cliente_ClasesGrupales_ReservaConfirmacion" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:TextBox ID="Label_Nombre" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_Clase" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_Ubicacion" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_FechaInicio" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_FechaFinalizacion" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_profesor" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_DiasDisponibles" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_FechaMaximaCancelacion" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_Intensidad" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_Plan" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_TipoPlan" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_Vigencia" runat="server"></asp:TextBox>
<asp:TextBox ID="Lable_MegasUtilizados" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_MegasDisponibles" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_UltimaReserva" runat="server"></asp:TextBox>
<asp:Image ID="Image_CodigoBarras" runat="server"></asp:Image>
<asp:Image ID="imgCod" runat="server"></asp:Image>
<asp:Label ID="Label1" runat="server"></asp:Label>
<asp:Label ID="Label_FechaActual" runat="server"></asp:Label>
</asp:Content>
