<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Medisoft.master" Inherits="Solnotra.NorriVo.Medisoft.Paciente.ActualzacionCliente" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdFoto" runat="server"></asp:HiddenField>
<asp:TextBox ID="txtSucursal" runat="server"></asp:TextBox>
<asp:TextBox ID="txtIdentificacionPaciente" runat="server"></asp:TextBox>
<asp:DropDownList ID="ddlTipoIdentificacion" runat="server"></asp:DropDownList>
<asp:TextBox ID="txtPrimerNombre" runat="server"></asp:TextBox>
<asp:TextBox ID="txtSegundoNombre" runat="server"></asp:TextBox>
<asp:TextBox ID="txtPrimerApellido" runat="server"></asp:TextBox>
<asp:TextBox ID="txtSegundoApellido" runat="server"></asp:TextBox>
<asp:TextBox ID="txtDireccion" runat="server"></asp:TextBox>
<asp:TextBox ID="txtTelefonoFijo" runat="server"></asp:TextBox>
<asp:TextBox ID="txtTelefonoOficina" runat="server"></asp:TextBox>
<asp:TextBox ID="txtTelefonoCelular" runat="server"></asp:TextBox>
<asp:TextBox ID="txtCorreo" runat="server"></asp:TextBox>
<asp:TextBox ID="TextfechaNacimiento" runat="server"></asp:TextBox>
<asp:DropDownList ID="ddlGenero" runat="server"></asp:DropDownList>
<asp:TextBox ID="txtUniversidad" runat="server"></asp:TextBox>
<asp:DropDownList ID="ddlProfesion" runat="server"></asp:DropDownList>
<asp:DropDownList ID="ddlBarrio" runat="server"></asp:DropDownList>
<asp:DropDownList ID="ddlEstrato" runat="server"></asp:DropDownList>
<asp:DropDownList ID="ddlComoSupo" runat="server"></asp:DropDownList>
<asp:RadioButton ID="chkAndroid" runat="server"></asp:RadioButton>
<asp:RadioButton ID="chkIphone" runat="server"></asp:RadioButton>
<asp:RadioButton ID="chkOtro" runat="server"></asp:RadioButton>
<asp:TextBox ID="txtRH" runat="server"></asp:TextBox>
<asp:TextBox ID="txtNumeroHijos" runat="server"></asp:TextBox>
<asp:TextBox ID="txtNombreContacto" runat="server"></asp:TextBox>
<asp:TextBox ID="txtTelefonoContacto" runat="server"></asp:TextBox>
<asp:TextBox ID="txtParentesco" runat="server"></asp:TextBox>
<asp:DropDownList ID="ddlMedioTransporte" runat="server"></asp:DropDownList>
<asp:DropDownList ID="ddlEps" runat="server"></asp:DropDownList>
<asp:TextBox ID="txtTipoAfiliacion" runat="server"></asp:TextBox>
<asp:DropDownList ID="ddlMedicinaPrepagada" runat="server"></asp:DropDownList>
</asp:Content>
