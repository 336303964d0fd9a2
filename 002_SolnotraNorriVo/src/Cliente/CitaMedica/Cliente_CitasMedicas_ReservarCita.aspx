<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.CitaMedica.Cliente_CitasMedicas_ReservarCita" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<input type="hidden" id="txtTeminoRegistro" runat="server" />
<asp:Label ID="lbl_Titulo" runat="server"></asp:Label>
<div id="subtitulo" runat="server"></div>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<div id="div_Consentimiento" runat="server"></div>
<div id="div_FechaInicio" runat="server"></div>
<asp:TextBox ID="txt_Fecha" runat="server"></asp:TextBox>
<asp:LinkButton ID="btn_Consentimiento" runat="server" OnClick="btn_Consentimiento_Click"></asp:LinkButton>
<div id="div_Calendario" runat="server"></div>
<div id="divAsistir" runat="server"></div>
<div id="div1" runat="server"></div>
<asp:TextBox ID="TextBox1" runat="server"></asp:TextBox>
<asp:DropDownList ID="ddl_Profesional" runat="server"></asp:DropDownList>
<asp:HiddenField ID="txtIDProfesional" runat="server"></asp:HiddenField>
<asp:LinkButton ID="btn_ReservarCita" runat="server" OnClick="btn_ReservarCita_Click"></asp:LinkButton>
</asp:Content>
