<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.ReservarCitaMedica" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<input type="hidden" id="txtTeminoRegistro" runat="server" />
<asp:Label ID="lbl_Titulo" runat="server"></asp:Label>
<div id="divPasos" runat="server"></div>
<div id="divPlan" runat="server"></div>
<div id="divEncuesta" runat="server"></div>
<div id="divCita" runat="server"></div>
<div id="divEnrolamiento" runat="server"></div>
<div id="divPago" runat="server"></div>
<div id="divListo" runat="server"></div>
<div id="subtitulo" runat="server"></div>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<div id="div_Consentimiento" runat="server"></div>
<div id="div_FechaInicio" runat="server"></div>
<asp:TextBox ID="txt_Fecha" runat="server"></asp:TextBox>
<asp:Button ID="btn_Consentimiento" runat="server" OnClick="btn_Consentimiento_Click"></asp:Button>
<div id="div_Calendario" runat="server"></div>
<div id="divAsistir" runat="server"></div>
<div id="div1" runat="server"></div>
<asp:TextBox ID="TextBox1" runat="server"></asp:TextBox>
<asp:DropDownList ID="ddl_Profesional" runat="server"></asp:DropDownList>
<asp:Button ID="btn_ReservarCita" runat="server" OnClick="btn_ReservarCita_Click"></asp:Button>
</asp:Content>
