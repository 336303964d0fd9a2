<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/ClienteRegistro.master" Inherits="Solnotra.NorriVo.Autoregistro.Datos" %>
<%@ Register Src="~/Autoregistro/PasosRegistro.ascx" TagPrefix="uc1" TagName="PasosRegistro" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="IdRealCliente" runat="server"></asp:HiddenField>
<asp:Label ID="lbl_Titulo" runat="server"></asp:Label>
<uc1:PasosRegistro ID="divPasos" runat="server" />
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:HiddenField ID="bitAcudiente" runat="server"></asp:HiddenField>
<p>Tipo de documento <asp:DropDownList ID="ddl_Tipo_Doc" runat="server"></asp:DropDownList></p>
<p>Identificación <asp:TextBox ID="txt_Identificacion" runat="server" onchange="revisarIdentificacion()"></asp:TextBox>
<input type="button" value="Asignar identificación consecutiva" onclick="consecutivo()" /> <span id="spnIdentificacion"></span></p>
<p>Correo <asp:TextBox ID="txt_Correo" runat="server"></asp:TextBox></p>
<p>Confirmar correo <asp:TextBox ID="txt_Correo_Confirm" runat="server"></asp:TextBox></p>
<p>Contraseña <asp:TextBox ID="txt_Contraseña" runat="server" TextMode="Password"></asp:TextBox></p>
<p>Confirmar contraseña <asp:TextBox ID="txt_Contraseña_Confirm" runat="server" TextMode="Password"></asp:TextBox></p>
<p>Sexo <asp:RadioButton ID="rbtn_Sexo1" runat="server" GroupName="Sexo"></asp:RadioButton>
<asp:RadioButton ID="rbtn_Sexo2" runat="server" GroupName="Sexo"></asp:RadioButton></p>
<p>Fecha de nacimiento: día <asp:DropDownList ID="ddl_Dia" runat="server"></asp:DropDownList></p>
<p>mes <asp:DropDownList ID="ddl_Mes" runat="server"><asp:ListItem Value="0">MES</asp:ListItem><asp:ListItem Value="1">ENERO</asp:ListItem><asp:ListItem Value="2">FEBRERO</asp:ListItem><asp:ListItem Value="3">MARZO</asp:ListItem><asp:ListItem Value="4">ABRIL</asp:ListItem><asp:ListItem Value="5">MAYO</asp:ListItem><asp:ListItem Value="6">JUNIO</asp:ListItem><asp:ListItem Value="7">JULIO</asp:ListItem><asp:ListItem Value="8">AGOSTO</asp:ListItem><asp:ListItem Value="9">SEPTIEMBRE</asp:ListItem><asp:ListItem Value="10">OCTUBRE</asp:ListItem><asp:ListItem Value="11">NOVIEMBRE</asp:ListItem><asp:ListItem Value="12">DICIEMBRE</asp:ListItem></asp:DropDownList></p>
<p>año <asp:DropDownList ID="ddl_Año" runat="server"></asp:DropDownList></p>
<p>Nombres <asp:TextBox ID="txt_Nombres" runat="server"></asp:TextBox></p>
<p>Primer apellido <asp:TextBox ID="txt_PrimerApellido" runat="server"></asp:TextBox></p>
<p>Segundo apellido <asp:TextBox ID="txt_SegundoApellido" runat="server"></asp:TextBox></p>
<p>Identificación del acudiente <asp:TextBox ID="txt_Acudiente" runat="server" onchange="acudiente()"></asp:TextBox></p>
<p>Nombre del acudiente <asp:TextBox ID="txt_Nombre_Acudiente" runat="server"></asp:TextBox></p>
<p>¿Cómo nos conoció? <asp:DropDownList ID="ddl_Como_Nos_Conocio" runat="server"></asp:DropDownList></p>
<p>Medio de transporte <asp:DropDownList ID="ddl_Medio_Transporte" runat="server"></asp:DropDownList></p>
<p>Dirección <asp:TextBox ID="txt_Direccion" runat="server"></asp:TextBox></p>
<p>Barrio <asp:DropDownList ID="ddl_Barrio" runat="server"></asp:DropDownList></p>
<p>Estrato <asp:DropDownList ID="ddl_Estrato" runat="server"></asp:DropDownList></p>
<p>Teléfono <asp:TextBox ID="txt_Telefono" runat="server"></asp:TextBox></p>
<p>Celular <asp:TextBox ID="txt_Celular" runat="server"></asp:TextBox></p>
<p>Contacto de emergencia <asp:TextBox ID="txt_NombreContacto" runat="server"></asp:TextBox></p>
<p>Teléfono del contacto <asp:TextBox ID="txt_TelefonoContacto" runat="server"></asp:TextBox></p>
<div id="div_IdentifiEmpleado" runat="server" visible="false">
<p>Identificación del empleado que lo refiere <asp:TextBox ID="txt_IdentificacionEmpleado" runat="server"></asp:TextBox></p>
</div>
¿Es su primera vez en un gimnasio? <asp:RadioButton ID="rbtn_PrimeraVez_Si" runat="server" GroupName="PrimeraVez" Text="Sí"></asp:RadioButton>
<asp:RadioButton ID="rbtn_PrimeraVezNo" runat="server" GroupName="PrimeraVez" Text="No"></asp:RadioButton>
<asp:CheckBox ID="chk_Acepta_Terminos" runat="server" Text="Acepto los términos y condiciones"></asp:CheckBox>
<asp:LinkButton ID="btn_Anterior" Text="Anterior" runat="server" OnClick="btn_Anterior_Click"></asp:LinkButton>
<asp:LinkButton ID="btn_Siguiente" Text="Siguiente" runat="server" OnClick="btn_Siguiente_Click" OnClientClick="datosReales();"></asp:LinkButton>
<script type="text/javascript">
  // The hidden fields the code-behind reads: IdRealCliente is the identification as a number (0 when
  // it is not only digits), bitAcudiente is "1" for a member under the gym's age of majority when it asks for a guardian.
  function datosReales() {
    var id = document.getElementById('<%= txt_Identificacion.ClientID %>').value.trim();
    document.getElementById('<%= IdRealCliente.ClientID %>').value = /^\d+$/.test(id) ? id : '0';
    var d = parseInt(document.getElementById('<%= ddl_Dia.ClientID %>').value, 10);
    var m = parseInt(document.getElementById('<%= ddl_Mes.ClientID %>').value, 10);
    var a = parseInt(document.getElementById('<%= ddl_Año.ClientID %>').value, 10);
    var menor = false;
    if (d > 0 && m > 0 && a > 0) { var h = new Date(); h.setFullYear(h.getFullYear() - mayoriaEdad); menor = new Date(a, m - 1, d) > h; }
    document.getElementById('<%= bitAcudiente.ClientID %>').value = menor && exigeAcudiente ? '1' : '0';
  }
  // The page's [WebMethod]s: the gym's settings (ExigeAcudiente: whether a minor needs a guardian and the age of majority;
  // ModoEafit; consultarIdClienteAlfanumerico), whether an identification is already registered (consultarIdCliente), the
  // next free consecutive identification (Consecutivo), the guardian's identification and name (GetAcudiente) and, in
  // EAFIT mode, the member's data from the university (DatosClienteEAFIT).
  var mayoriaEdad = 18, exigeAcudiente = true, modoEafit = false;
  function metodo(nombre, datos, alTerminar) {
    $.ajax({ type: 'POST', url: location.pathname + '/' + nombre, data: JSON.stringify(datos), contentType: 'application/json; charset=utf-8', dataType: 'json' })
      .done(function (r) { alTerminar(r.d); })
      .fail(function (x) { abrirError('Error', x.responseJSON && x.responseJSON.Message ? x.responseJSON.Message : x.statusText); });
  }
  function campo(id) { return document.getElementById(id); }
  function revisarIdentificacion() {
    var id = campo('<%= txt_Identificacion.ClientID %>').value.trim();
    metodo('consultarIdCliente', { IdCliente: id }, function (existe) { campo('spnIdentificacion').innerText = existe ? 'Esta identificación ya está registrada.' : ''; });
    if (modoEafit) metodo('DatosClienteEAFIT', { tipoId: campo('<%= ddl_Tipo_Doc.ClientID %>').value, id: id }, function (c) {
      for (var k in c) { var e = document.querySelector('[id$="' + k + '"]'); if (e && c[k] != null && k != '__type') e.value = c[k]; }
    });
  }
  function consecutivo() {
    metodo('Consecutivo', {}, function (n) { if (n > 0) { campo('<%= txt_Identificacion.ClientID %>').value = n; revisarIdentificacion(); } else campo('spnIdentificacion').innerText = 'No hay identificación consecutiva para asignar.'; });
  }
  function acudiente() {
    metodo('GetAcudiente', { idAcudiente: campo('<%= txt_Acudiente.ClientID %>').value.trim() }, function (c) {
      campo('<%= txt_Nombre_Acudiente.ClientID %>').value = c ? [c.cli_nombres, c.cli_primer_apellido, c.cli_segundo_apellido].join(' ').trim() : '';
      if (!c) abrirError('Error', 'El acudiente debe ser un cliente registrado.');
    });
  }
  metodo('ExigeAcudiente', {}, function (c) { exigeAcudiente = c.bitExigeAcudiente; if (c.intMayoriaEdad > 0) mayoriaEdad = c.intMayoriaEdad; });
  metodo('ModoEafit', {}, function (m) { modoEafit = m; });
  metodo('consultarIdClienteAlfanumerico', {}, function (alfanumerica) { if (alfanumerica) campo('spnIdentificacion').innerText = 'La identificación puede llevar letras.'; });
</script>
</asp:Content>
