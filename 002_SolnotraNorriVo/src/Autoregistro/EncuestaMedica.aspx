<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/ClienteRegistro.master" Inherits="Solnotra.NorriVo.Autoregistro.EncuestaMedica" %>
<%@ Register Src="~/Autoregistro/PasosRegistro.ascx" TagPrefix="uc1" TagName="PasosRegistro" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lbl_Titulo" runat="server"></asp:Label>
<uc1:PasosRegistro ID="divPasos" runat="server" />
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:GridView ID="grvPreguntas" runat="server" AutoGenerateColumns="false" DataKeyNames="IdPregunta">
<Columns>
<asp:BoundField DataField="Pregunta" />
<asp:TemplateField><ItemTemplate>
<asp:RadioButton ID="rbtn_SI" runat="server" Text="SI" GroupName="Respuesta" />
<asp:RadioButton ID="rbtn_NO" runat="server" Text="NO" GroupName="Respuesta" />
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<p>EPS <asp:DropDownList ID="ddl_EPS" runat="server"></asp:DropDownList></p>
<div id="lbl_txt_OtraEPS" runat="server"></div>
<p>Otra EPS <asp:TextBox ID="txt_OtraEPS" runat="server"></asp:TextBox></p>
<p>Salud prepagada <asp:DropDownList ID="ddl_Salud_Prepagada" runat="server"></asp:DropDownList></p>
<div id="lbl_txt_OtraEntidadSalud" runat="server"></div>
<p>Otra entidad de salud <asp:TextBox ID="txt_OtraEntidadSalud" runat="server"></asp:TextBox></p>
<asp:LinkButton ID="btn_Siguiente" Text="Siguiente" runat="server" OnClick="btn_Siguiente_Click"></asp:LinkButton>
</asp:Content>
