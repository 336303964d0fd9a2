<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Configuracion.Empleado_Configuracion_ConfiguracionTema" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdSeleccionRadios" runat="server"></asp:HiddenField>
<asp:FileUpload ID="file_logo" runat="server"></asp:FileUpload>
<input type="text" id="colorBarraSup" runat="server" />
<input type="text" id="colorTextoBarraSup" runat="server" />
<input type="text" id="colorMenuIcons" runat="server" />
<input type="text" id="colorBarraInf" runat="server" />
<input type="text" id="colorTextoBarraInf" runat="server" />
<input type="text" id="colorMenu" runat="server" />
<input type="text" id="colorTextoMenu" runat="server" />
<input type="text" id="colorBotones" runat="server" />
<input type="text" id="colorTextoBotones" runat="server" />
<asp:DropDownList ID="ddlTipoLetra" runat="server"></asp:DropDownList>
<input type="text" id="colorLetra" runat="server" />
<asp:FileUpload ID="file_fondo" runat="server"></asp:FileUpload>
<asp:LinkButton ID="btnGuardarDiseno" Text="Guardar diseño" runat="server" OnClick="btnGuardarDiseno_Click"></asp:LinkButton>
</asp:Content>
