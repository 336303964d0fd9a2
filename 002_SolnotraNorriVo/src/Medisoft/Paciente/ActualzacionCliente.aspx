<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Medisoft.master" Inherits="Solnotra.NorriVo.Medisoft.Paciente.ActualzacionCliente" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdFoto" runat="server"></asp:HiddenField>
<h3>Actualizar los datos del paciente</h3>
<script src="/Scripts/informes.js"></script>
<fieldset id="m_actualizarpaciente" data-texto="dato" data-arreglo=""><legend>Datos del paciente</legend>
<label>Foto <input type="file" accept="image/*" onchange="foto(this)" /></label><input type="hidden" id="hdFotoDato" data-parametro="dato.foto" /><input type="hidden" id="hdDispositivo" data-parametro="dato.dispositivoMovil" />
<label>Sede <asp:TextBox ID="txtSucursal" runat="server"></asp:TextBox></label>
<label>Identificación <asp:TextBox ID="txtIdentificacionPaciente" runat="server"></asp:TextBox></label>
<label>Tipo de identificación <asp:DropDownList ID="ddlTipoIdentificacion" runat="server" data-parametro="dato.Tipoidentificacion"></asp:DropDownList></label>
<label>Primer nombre <asp:TextBox ID="txtPrimerNombre" runat="server" data-parametro="dato.primerNombre"></asp:TextBox></label>
<label>Segundo nombre <asp:TextBox ID="txtSegundoNombre" runat="server" data-parametro="dato.segundoNombre"></asp:TextBox></label>
<label>Primer apellido <asp:TextBox ID="txtPrimerApellido" runat="server" data-parametro="dato.primerApellido"></asp:TextBox></label>
<label>Segundo apellido <asp:TextBox ID="txtSegundoApellido" runat="server" data-parametro="dato.segundoApellido"></asp:TextBox></label>
<label>Dirección <asp:TextBox ID="txtDireccion" runat="server" data-parametro="dato.direccion"></asp:TextBox></label>
<label>Teléfono fijo <asp:TextBox ID="txtTelefonoFijo" runat="server" data-parametro="dato.telefonoFijo"></asp:TextBox></label>
<label>Teléfono de oficina <asp:TextBox ID="txtTelefonoOficina" runat="server" data-parametro="dato.telefonoOficina"></asp:TextBox></label>
<label>Celular <asp:TextBox ID="txtTelefonoCelular" runat="server" data-parametro="dato.telefonoCelular"></asp:TextBox></label>
<label>Correo <asp:TextBox ID="txtCorreo" runat="server" data-parametro="dato.correo"></asp:TextBox></label>
<label>Fecha de nacimiento <asp:TextBox ID="TextfechaNacimiento" runat="server" data-parametro="dato.fechaNacimiento"></asp:TextBox></label>
<label>Género <asp:DropDownList ID="ddlGenero" runat="server" data-parametro="dato.genero"></asp:DropDownList></label>
<label>Universidad <asp:TextBox ID="txtUniversidad" runat="server" data-parametro="dato.universidad"></asp:TextBox></label>
<label>Profesión <asp:DropDownList ID="ddlProfesion" runat="server" data-parametro="dato.profesion"></asp:DropDownList></label>
<label>Barrio <asp:DropDownList ID="ddlBarrio" runat="server" data-parametro="dato.barrio"></asp:DropDownList></label>
<label>Estrato <asp:DropDownList ID="ddlEstrato" runat="server" data-parametro="dato.estrato"></asp:DropDownList></label>
<label>¿Cómo nos conoció? <asp:DropDownList ID="ddlComoSupo" runat="server" data-parametro="dato.comoSupo"></asp:DropDownList></label>
Dispositivo móvil <asp:RadioButton ID="chkAndroid" runat="server" GroupName="dispositivo" Text="Android"></asp:RadioButton>
<asp:RadioButton ID="chkIphone" runat="server" GroupName="dispositivo" Text="iPhone"></asp:RadioButton>
<asp:RadioButton ID="chkOtro" runat="server" GroupName="dispositivo" Text="Otro"></asp:RadioButton>
<label>RH <asp:TextBox ID="txtRH" runat="server" data-parametro="dato.rh"></asp:TextBox></label>
<label>Número de hijos <asp:TextBox ID="txtNumeroHijos" runat="server" data-parametro="dato.numeroHijos"></asp:TextBox></label>
<label>Contacto <asp:TextBox ID="txtNombreContacto" runat="server" data-parametro="dato.nombreContacto"></asp:TextBox></label>
<label>Teléfono del contacto <asp:TextBox ID="txtTelefonoContacto" runat="server" data-parametro="dato.telefonoContacto"></asp:TextBox></label>
<label>Parentesco <asp:TextBox ID="txtParentesco" runat="server" data-parametro="dato.parentesco"></asp:TextBox></label>
<label>Medio de transporte <asp:DropDownList ID="ddlMedioTransporte" runat="server" data-parametro="dato.medioTransporte"></asp:DropDownList></label>
<label>EPS <asp:DropDownList ID="ddlEps" runat="server" data-parametro="dato.eps"></asp:DropDownList></label>
<label>Tipo de afiliación <asp:TextBox ID="txtTipoAfiliacion" runat="server" data-parametro="dato.tipoAfiliacion"></asp:TextBox></label>
<label>Medicina prepagada <asp:DropDownList ID="ddlMedicinaPrepagada" runat="server" data-parametro="dato.prepagada"></asp:DropDownList></label>
<input type="button" value="Actualizar paciente" onclick="dispositivo(); consultarInforme('actualizarpaciente', '#m_actualizarpaciente')" />
</fieldset>
<div id="resultadoInforme"></div>
<script type="text/javascript">
  // The photo goes as a data URL (the page keeps the current one as base64); the device is the checked choice.
  $(function () { $('#hdFotoDato').val('data:image/jpeg;base64,' + $('[id$=hdFoto]').val()); });
  function foto(campo) { var lector = new FileReader(); lector.onload = function () { $('#hdFotoDato').val(lector.result); }; if (campo.files[0]) lector.readAsDataURL(campo.files[0]); }
  function dispositivo() { $('#hdDispositivo').val($('[id$=chkAndroid]').is(':checked') ? 'android' : $('[id$=chkIphone]').is(':checked') ? 'iphone' : $('[id$=chkOtro]').is(':checked') ? 'otro' : ''); }
</script>
</asp:Content>
