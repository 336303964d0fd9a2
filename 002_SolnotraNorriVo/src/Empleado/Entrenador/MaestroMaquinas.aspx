<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Entrenador.Empleado_Entrenador_MaestroMaquinas" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdEjercicios" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdidedit" runat="server"></asp:HiddenField>
<asp:TextBox ID="txtDescripcionMaestroAnterior" runat="server"></asp:TextBox>
<asp:TextBox ID="txtDescripcionMaestro" runat="server"></asp:TextBox>
<asp:FileUpload ID="fileMaquina" runat="server"></asp:FileUpload>
<img id="imgMaquina" runat="server" />
<asp:LinkButton ID="btnGuardarMaquina" Text="Guardar máquina" runat="server" OnClick="btnGuardarMaquina_Click"></asp:LinkButton>
<asp:LinkButton ID="btnActualizarMaquina" Text="Actualizar máquina" runat="server" OnClick="btnActualizarMaquina_Click"></asp:LinkButton>
</asp:Content>
