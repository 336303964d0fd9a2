<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.ClasesGrupales.Cliente_ClasesGrupales_CancelacionReserva" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<div id="mostrarMulta" runat="server"></div>
<asp:Label ID="Label_Valor_megasreserva" runat="server"></asp:Label>
<asp:Label ID="Label_Porcentaje_Cancelacion" runat="server"></asp:Label>
<asp:Label ID="Label_Megas_Retornar" runat="server"></asp:Label>
<asp:Literal ID="Literal_Mensaje" runat="server"></asp:Literal>
<div id="div_megas" runat="server"></div>
<ul id="ul_error" runat="server" visible="false" enableviewstate="false"><li>El campo observación de cancelación es obligatorio</li></ul>
<asp:TextBox ID="TextBoxObservaciones" runat="server"></asp:TextBox>
<asp:LinkButton ID="btn_Finalizar" Text="Finalizar" runat="server" OnClick="btn_Finalizar_Click"></asp:LinkButton>
</asp:Content>
