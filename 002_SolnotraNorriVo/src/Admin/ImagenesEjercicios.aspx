<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Admin.master" Inherits="Admin_ImagenesEjercicios" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdEjercicios" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdidedit" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdImagenAnterior" runat="server"></asp:HiddenField>
<asp:TextBox ID="txtDescripcionMaestroAnterior" runat="server"></asp:TextBox>
<asp:TextBox ID="txtDescripcionMaestro" runat="server"></asp:TextBox>
<asp:DropDownList ID="ddlTipoEjercicio" runat="server"><asp:ListItem Value="1" Text="Flexibilidad"></asp:ListItem><asp:ListItem Value="2" Text="Fuerza"></asp:ListItem><asp:ListItem Value="3" Text="Cardio"></asp:ListItem></asp:DropDownList>
<asp:TextBox ID="txtGimnasioId" runat="server"></asp:TextBox>
<asp:TextBox ID="txtGimnasioNombre" runat="server"></asp:TextBox>
<asp:FileUpload ID="file_Imagen" runat="server"></asp:FileUpload>
<asp:TextBox ID="label_imagen" runat="server"></asp:TextBox>
<asp:LinkButton ID="btnGuardarMaestro" runat="server" Text="Guardar Maestro" OnClick="btnGuardar_Click"></asp:LinkButton>
<asp:LinkButton ID="btnActualizarMaestro" runat="server" Text="Actualizar Maestro" OnClick="btnEditar_Click"></asp:LinkButton>
</asp:Content>
