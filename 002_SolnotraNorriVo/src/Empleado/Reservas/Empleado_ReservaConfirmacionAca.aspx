<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Reservas.Empleado_ReservaConfirmacionAca" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Button ID="Button1" Text="Imprimir" runat="server" OnClick="Button1_Click"></asp:Button>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="Label5" runat="server"></asp:Label>
<asp:Image ID="Image_Gimnasio" runat="server"></asp:Image>
<asp:Label ID="Label1" runat="server"></asp:Label>
<asp:Label ID="Label_Nombre" runat="server"></asp:Label>
<asp:Label ID="Label2" runat="server"></asp:Label>
<asp:Label ID="Label_Clase" runat="server"></asp:Label>
<asp:Label ID="Label16" runat="server"></asp:Label>
<asp:Label ID="Label_Ubicacion" runat="server"></asp:Label>
<asp:Label ID="Label3" runat="server"></asp:Label>
<asp:Label ID="Label_FechaInicio" runat="server"></asp:Label>
<asp:Label ID="Label6" runat="server"></asp:Label>
<asp:Label ID="Label_profesor" runat="server"></asp:Label>
<asp:Label ID="Label4" runat="server"></asp:Label>
<asp:Label ID="Label_salon" runat="server"></asp:Label>
<asp:Image ID="Image_CodigoBarras" runat="server"></asp:Image>
<asp:Image ID="imgCod" runat="server"></asp:Image>
<asp:Label ID="Label17" runat="server"></asp:Label>
<asp:Label ID="Label_FechaActual" runat="server"></asp:Label>
<asp:Button ID="btnImprimir" Text="Imprimir" runat="server"></asp:Button>
</asp:Content>
