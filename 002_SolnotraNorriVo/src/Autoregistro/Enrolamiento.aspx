<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/ClienteRegistro.master" Inherits="Solnotra.NorriVo.Autoregistro.Enrolamiento" %>
<%@ Register Src="~/Autoregistro/PasosRegistro.ascx" TagPrefix="uc1" TagName="PasosRegistro" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lbl_Titulo" runat="server"></asp:Label>
<uc1:PasosRegistro ID="divPasos" runat="server" />
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:LinkButton ID="btn_Siguiente" Text="Siguiente" runat="server" OnClick="btn_Siguiente_Click"></asp:LinkButton>
<asp:Literal ID="lRegistro" runat="server"></asp:Literal>
</asp:Content>
