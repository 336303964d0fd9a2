<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Empleado_Administracion_EmpresasClientes" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdEjercicios" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdidedit" runat="server"></asp:HiddenField>
<script src="/Scripts/informes.js"></script>
<fieldset id="m_cargarDatosSubGrupo"><legend>cargarDatosSubGrupo</legend>
<label for="cargarDatosSubGrupo_intidGrupo">intidGrupo</label> <input type="number" id="cargarDatosSubGrupo_intidGrupo" data-parametro="intidGrupo" data-tipo="entero" value="0" />
<input type="button" value="cargarDatosSubGrupo" onclick="consultarInforme('cargarDatosSubGrupo', '#m_cargarDatosSubGrupo')" />
</fieldset>
<fieldset id="m_cargarEmpresasClientes"><legend>cargarEmpresasClientes</legend>
<input type="button" value="cargarEmpresasClientes" onclick="consultarInforme('cargarEmpresasClientes', '#m_cargarEmpresasClientes')" />
</fieldset>
<fieldset id="m_cargarEditarEmpresasClientes"><legend>cargarEditarEmpresasClientes</legend>
<label for="cargarEditarEmpresasClientes_nit">nit</label> <input type="text" id="cargarEditarEmpresasClientes_nit" data-parametro="nit" />
<input type="button" value="cargarEditarEmpresasClientes" onclick="consultarInforme('cargarEditarEmpresasClientes', '#m_cargarEditarEmpresasClientes')" />
</fieldset>
<fieldset id="m_generarDatosPlanesEmpresas"><legend>generarDatosPlanesEmpresas</legend>
<label for="generarDatosPlanesEmpresas_nit">nit</label> <input type="text" id="generarDatosPlanesEmpresas_nit" data-parametro="nit" />
<input type="button" value="generarDatosPlanesEmpresas" onclick="consultarInforme('generarDatosPlanesEmpresas', '#m_generarDatosPlanesEmpresas')" />
</fieldset>
<fieldset id="m_generarDatosCobroAdicionalEmpresas"><legend>generarDatosCobroAdicionalEmpresas</legend>
<label for="generarDatosCobroAdicionalEmpresas_nit">nit</label> <input type="text" id="generarDatosCobroAdicionalEmpresas_nit" data-parametro="nit" />
<input type="button" value="generarDatosCobroAdicionalEmpresas" onclick="consultarInforme('generarDatosCobroAdicionalEmpresas', '#m_generarDatosCobroAdicionalEmpresas')" />
</fieldset>
<fieldset id="m_guardarEmpresasClientes"><legend>guardarEmpresasClientes</legend>
<label for="guardarEmpresasClientes_nit">nit</label> <input type="text" id="guardarEmpresasClientes_nit" data-parametro="nit" />
<label for="guardarEmpresasClientes_nombre">nombre</label> <input type="text" id="guardarEmpresasClientes_nombre" data-parametro="nombre" />
<label for="guardarEmpresasClientes_contacto">contacto</label> <input type="text" id="guardarEmpresasClientes_contacto" data-parametro="contacto" />
<label for="guardarEmpresasClientes_telefono">telefono</label> <input type="text" id="guardarEmpresasClientes_telefono" data-parametro="telefono" />
<label for="guardarEmpresasClientes_direccion">direccion</label> <input type="text" id="guardarEmpresasClientes_direccion" data-parametro="direccion" />
<label for="guardarEmpresasClientes_email">email</label> <input type="text" id="guardarEmpresasClientes_email" data-parametro="email" />
<label for="guardarEmpresasClientes_corporativo">corporativo</label> <input type="checkbox" id="guardarEmpresasClientes_corporativo" data-parametro="corporativo" />
<label for="guardarEmpresasClientes_convenio">convenio</label> <input type="checkbox" id="guardarEmpresasClientes_convenio" data-parametro="convenio" />
<label for="guardarEmpresasClientes_grupo">grupo</label> <input type="number" id="guardarEmpresasClientes_grupo" data-parametro="grupo" data-tipo="entero" value="0" />
<label for="guardarEmpresasClientes_subgrupo">subgrupo</label> <input type="number" id="guardarEmpresasClientes_subgrupo" data-parametro="subgrupo" data-tipo="entero" value="0" />
<label for="guardarEmpresasClientes_numempleados">numempleados</label> <input type="number" id="guardarEmpresasClientes_numempleados" data-parametro="numempleados" data-tipo="entero" value="0" />
<label for="guardarEmpresasClientes_factcxc">factcxc</label> <input type="checkbox" id="guardarEmpresasClientes_factcxc" data-parametro="factcxc" />
<label for="guardarEmpresasClientes_codcobroadic">codcobroadic</label> <input type="number" id="guardarEmpresasClientes_codcobroadic" data-parametro="codcobroadic" data-tipo="entero" value="0" />
<label for="guardarEmpresasClientes_factultdiames">factultdiames</label> <input type="checkbox" id="guardarEmpresasClientes_factultdiames" data-parametro="factultdiames" />
<label for="guardarEmpresasClientes_numdiafact">numdiafact</label> <input type="number" id="guardarEmpresasClientes_numdiafact" data-parametro="numdiafact" data-tipo="entero" value="0" />
<label for="guardarEmpresasClientes_planes">planes</label> <input type="text" id="guardarEmpresasClientes_planes" data-parametro="planes" />
<label for="guardarEmpresasClientes_cobrosAdicionales">cobrosAdicionales</label> <input type="text" id="guardarEmpresasClientes_cobrosAdicionales" data-parametro="cobrosAdicionales" />
<label for="guardarEmpresasClientes_insertar">insertar</label> <input type="checkbox" id="guardarEmpresasClientes_insertar" data-parametro="insertar" />
<label for="guardarEmpresasClientes_emprcli_bitRegistroBene">emprcli_bitRegistroBene</label> <input type="checkbox" id="guardarEmpresasClientes_emprcli_bitRegistroBene" data-parametro="emprcli_bitRegistroBene" />
<label for="guardarEmpresasClientes_emailInvoices">emailInvoices</label> <input type="text" id="guardarEmpresasClientes_emailInvoices" data-parametro="emailInvoices" />
<label for="guardarEmpresasClientes_typePersonID">typePersonID</label> <input type="number" id="guardarEmpresasClientes_typePersonID" data-parametro="typePersonID" data-tipo="entero" value="0" />
<label for="guardarEmpresasClientes_realNIT">realNIT</label> <input type="text" id="guardarEmpresasClientes_realNIT" data-parametro="realNIT" />
<label for="guardarEmpresasClientes_verificationDigit">verificationDigit</label> <input type="text" id="guardarEmpresasClientes_verificationDigit" data-parametro="verificationDigit" />
<label for="guardarEmpresasClientes_taxSystemID">taxSystemID</label> <input type="number" id="guardarEmpresasClientes_taxSystemID" data-parametro="taxSystemID" data-tipo="entero" value="0" />
<label for="guardarEmpresasClientes_responsabilities">responsabilities</label> <input type="text" id="guardarEmpresasClientes_responsabilities" data-parametro="responsabilities" />
<label for="guardarEmpresasClientes_bitCambioNit">bitCambioNit</label> <input type="checkbox" id="guardarEmpresasClientes_bitCambioNit" data-parametro="bitCambioNit" />
<label for="guardarEmpresasClientes_Nit_Glo">Nit_Glo</label> <input type="text" id="guardarEmpresasClientes_Nit_Glo" data-parametro="Nit_Glo" />
<label for="guardarEmpresasClientes_Esquema_de_tributos_fiscales">Esquema_de_tributos_fiscales</label> <input type="text" id="guardarEmpresasClientes_Esquema_de_tributos_fiscales" data-parametro="Esquema_de_tributos_fiscales" />
<label for="guardarEmpresasClientes_Numero_de_registro_ID_tributario">Numero_de_registro_ID_tributario</label> <input type="text" id="guardarEmpresasClientes_Numero_de_registro_ID_tributario" data-parametro="Numero_de_registro_ID_tributario" />
<label for="guardarEmpresasClientes_direccionExterior">direccionExterior</label> <input type="text" id="guardarEmpresasClientes_direccionExterior" data-parametro="direccionExterior" />
<label for="guardarEmpresasClientes_direccionInterior">direccionInterior</label> <input type="text" id="guardarEmpresasClientes_direccionInterior" data-parametro="direccionInterior" />
<label for="guardarEmpresasClientes_barrio">barrio</label> <input type="number" id="guardarEmpresasClientes_barrio" data-parametro="barrio" data-tipo="entero" value="0" />
<label for="guardarEmpresasClientes_localidad">localidad</label> <input type="number" id="guardarEmpresasClientes_localidad" data-parametro="localidad" data-tipo="entero" value="0" />
<label for="guardarEmpresasClientes_ciudad">ciudad</label> <input type="number" id="guardarEmpresasClientes_ciudad" data-parametro="ciudad" data-tipo="entero" value="0" />
<label for="guardarEmpresasClientes_departamento">departamento</label> <input type="number" id="guardarEmpresasClientes_departamento" data-parametro="departamento" data-tipo="entero" value="0" />
<label for="guardarEmpresasClientes_pais">pais</label> <input type="number" id="guardarEmpresasClientes_pais" data-parametro="pais" data-tipo="entero" value="0" />
<label for="guardarEmpresasClientes_condicionesPago">condicionesPago</label> <input type="number" id="guardarEmpresasClientes_condicionesPago" data-parametro="condicionesPago" data-tipo="entero" value="0" />
<label for="guardarEmpresasClientes_moneda">moneda</label> <input type="number" id="guardarEmpresasClientes_moneda" data-parametro="moneda" data-tipo="entero" value="0" />
<input type="button" value="guardarEmpresasClientes" onclick="consultarInforme('guardarEmpresasClientes', '#m_guardarEmpresasClientes')" />
</fieldset>
<fieldset id="m_GetResponsabilitiesList"><legend>GetResponsabilitiesList</legend>
<input type="button" value="GetResponsabilitiesList" onclick="consultarInforme('GetResponsabilitiesList', '#m_GetResponsabilitiesList')" />
</fieldset>
<fieldset id="m_GetCodigoPostalBarrioSelecionado"><legend>GetCodigoPostalBarrioSelecionado</legend>
<label for="GetCodigoPostalBarrioSelecionado_idBarrio">idBarrio</label> <input type="number" id="GetCodigoPostalBarrioSelecionado_idBarrio" data-parametro="idBarrio" data-tipo="entero" value="0" />
<input type="button" value="GetCodigoPostalBarrioSelecionado" onclick="consultarInforme('GetCodigoPostalBarrioSelecionado', '#m_GetCodigoPostalBarrioSelecionado')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
