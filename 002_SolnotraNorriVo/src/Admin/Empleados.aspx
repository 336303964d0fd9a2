<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Admin.master" Inherits="Admin_Empleados" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script><script src="/Scripts/formularios.js"></script>
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdLogoBase64" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdcdgimnasio" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdlogoanterior" runat="server"></asp:HiddenField>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<div id="empresa">
<p>Gimnasio <select id="dllEmpresa" data-parametro="cdgimnasio" data-tipo="entero"><%= ListEmpresa %></select>
<input type="button" value="Consultar empleados" onclick="consultarInforme('WM_ConsultaPrincipal', '#empresa')" />
<input type="button" value="Consultar sucursales" onclick="consultarInforme('ConsultaSucursal', '#empresa')" /></p>
</div>
<div id="detalle">
<h3>Editar un empleado</h3>
<p>Identificación <input type="text" data-parametro="cc" /> del gimnasio <input type="text" data-parametro="cdgimnasio" data-tipo="entero" />
<input type="button" value="Cargar" onclick="cargarFormulario('DetalleEmpleado', '#detalle', '#guardar')" /></p>
</div>
<div id="guardar">
<p>Identificación <input type="text" data-parametro="jsonClase.txt_Nit" data-respuesta="emp_identifi" /></p>
<p>Nombre <input type="text" data-parametro="jsonClase.nombre" data-respuesta="emp_nombre" /></p>
<p>Primer apellido <input type="text" data-parametro="jsonClase.pApellido" data-respuesta="emp_primer_apellido" /></p>
<p>Segundo apellido <input type="text" data-parametro="jsonClase.sApellido" data-respuesta="emp_segundo_apellido" /></p>
<p>Correo <input type="text" data-parametro="jsonClase.email" data-respuesta="emp_mail" /></p>
<p>Dirección <input type="text" data-parametro="jsonClase.direccion" data-respuesta="emp_direccio" /></p>
<p>Teléfono <input type="text" data-parametro="jsonClase.telefono" data-respuesta="emp_telefono" data-tipo="numero" /></p>
<p>Celular <input type="text" data-parametro="jsonClase.celular" data-respuesta="emp_celular" data-tipo="numero" /></p>
<p>Gimnasio (código) <input type="text" data-parametro="jsonClase.dllEmpresa" data-respuesta="cdgimnasio" data-tipo="entero" /></p>
<p>Sucursal (código) <input type="text" data-parametro="jsonClase.dllSucursal" data-respuesta="emp_sucursal" data-tipo="entero" /></p>
<p><label><input type="checkbox" data-parametro="jsonClase.varupdateSave" /> Actualizar un empleado que ya existe</label></p>
<input type="button" value="Guardar" onclick="consultarInforme('GuardarActualizar', '#guardar')" />
</div>
<div id="resultadoInforme"></div>
</asp:Content>
