<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/ClienteRegistro.master" Inherits="Solnotra.NorriVo.Autoregistro.Respuesta_Pago" %>
<%@ Register Src="~/Autoregistro/PasosRegistro.ascx" TagPrefix="uc1" TagName="PasosRegistro" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lbl_Subtitulo" runat="server"></asp:Label>
<asp:Label ID="lbl_Titulo" runat="server"></asp:Label>
<uc1:PasosRegistro ID="div_Pasos" runat="server" />
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:Label ID="lbl_MensajePendiente" runat="server"></asp:Label>
<div id="div_ListaResultados" runat="server"></div>
<asp:Label ID="lbl_Resultado" runat="server"></asp:Label>
<p>NIT <asp:TextBox ID="lbl_NIT" runat="server"></asp:TextBox></p>
<p>Razón social <asp:TextBox ID="lbl_RazonSocial" runat="server"></asp:TextBox></p>
<p>Nombres <asp:TextBox ID="lbl_Nombres" runat="server"></asp:TextBox></p>
<p>Correo del comprador <asp:TextBox ID="lbl_CorreoComprador" runat="server"></asp:TextBox></p>
<p>Plan <asp:TextBox ID="lbl_Plan" runat="server"></asp:TextBox></p>
<p>Sede <asp:TextBox ID="lbl_Sucursal" runat="server"></asp:TextBox></p>
<p>Fecha de inicio <asp:TextBox ID="lbl_FechaInicio" runat="server"></asp:TextBox></p>
<textarea id="lbl_Contacto" runat="server"></textarea>
<p>Valor <asp:TextBox ID="lbl_Valor" runat="server"></asp:TextBox></p>
<p>IVA <asp:TextBox ID="lbl_IVA" runat="server"></asp:TextBox></p>
<p>Fecha <asp:TextBox ID="lbl_Fecha" runat="server"></asp:TextBox></p>
<textarea id="lbl_Motivo" runat="server"></textarea>
<p>Franquicia <asp:TextBox ID="lbl_Franquicia" runat="server"></asp:TextBox></p>
<p>Banco <asp:TextBox ID="lbl_Banco" runat="server"></asp:TextBox></p>
<p>Descripción <asp:TextBox ID="lbl_Descripcion" runat="server"></asp:TextBox></p>
<p>Autorización <asp:TextBox ID="lbl_Autorizacion" runat="server"></asp:TextBox></p>
<p>Recibo <asp:TextBox ID="lbl_Recibo" runat="server"></asp:TextBox></p>
<p>Referencia <asp:TextBox ID="lbl_Referencia" runat="server"></asp:TextBox></p>
<p>IP <asp:TextBox ID="lbl_IP" runat="server"></asp:TextBox></p>
<asp:LinkButton ID="btn_Imprimir" Text="Imprimir" runat="server" OnClick="btn_Imprimir_Click"></asp:LinkButton>
<asp:LinkButton ID="btn_Reintentar" Text="Reintentar" runat="server" OnClick="btn_Reintentar_Click"></asp:LinkButton>
<asp:LinkButton ID="btn_Siguiente" Text="Siguiente" runat="server" OnClick="btn_Siguiente_Click"></asp:LinkButton>
</asp:Content>
