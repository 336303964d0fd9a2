<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Maestros.Empleado_Maestros_Empleados" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdEjercicios" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdidedit" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdLogoBase64" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdLogo2Base64" runat="server"></asp:HiddenField>
<script src="/Scripts/informes.js"></script>
<fieldset id="m_cargarEmpleados"><legend>cargarEmpleados</legend>
<input type="button" value="cargarEmpleados" onclick="consultarInforme('cargarEmpleados', '#m_cargarEmpleados')" />
</fieldset>
<fieldset id="m_cargarEditarEmpleados"><legend>cargarEditarEmpleados</legend>
<label for="cargarEditarEmpleados_identificacion">identificacion</label> <input type="text" id="cargarEditarEmpleados_identificacion" data-parametro="identificacion" />
<input type="button" value="cargarEditarEmpleados" onclick="consultarInforme('cargarEditarEmpleados', '#m_cargarEditarEmpleados')" />
</fieldset>
<fieldset id="m_guardarEmpleados"><legend>guardarEmpleados</legend>
<label for="guardarEmpleados_identificacion">identificacion</label> <input type="text" id="guardarEmpleados_identificacion" data-parametro="identificacion" />
<label for="guardarEmpleados_activo">activo</label> <input type="checkbox" id="guardarEmpleados_activo" data-parametro="activo" />
<label for="guardarEmpleados_nombre">nombre</label> <input type="text" id="guardarEmpleados_nombre" data-parametro="nombre" />
<label for="guardarEmpleados_pApellido">pApellido</label> <input type="text" id="guardarEmpleados_pApellido" data-parametro="pApellido" />
<label for="guardarEmpleados_sApellido">sApellido</label> <input type="text" id="guardarEmpleados_sApellido" data-parametro="sApellido" />
<label for="guardarEmpleados_fechaNacimiento">fechaNacimiento</label> <input type="text" id="guardarEmpleados_fechaNacimiento" data-parametro="fechaNacimiento" />
<label for="guardarEmpleados_nroHijos">nroHijos</label> <input type="number" id="guardarEmpleados_nroHijos" data-parametro="nroHijos" data-tipo="entero" value="0" />
<label for="guardarEmpleados_mail">mail</label> <input type="text" id="guardarEmpleados_mail" data-parametro="mail" />
<label for="guardarEmpleados_rh">rh</label> <input type="text" id="guardarEmpleados_rh" data-parametro="rh" />
<label for="guardarEmpleados_sexo">sexo</label> <input type="number" id="guardarEmpleados_sexo" data-parametro="sexo" data-tipo="entero" value="0" />
<label for="guardarEmpleados_direccion">direccion</label> <input type="text" id="guardarEmpleados_direccion" data-parametro="direccion" />
<label for="guardarEmpleados_telefono">telefono</label> <input type="number" step="any" id="guardarEmpleados_telefono" data-parametro="telefono" data-tipo="numero" value="0" />
<label for="guardarEmpleados_celular">celular</label> <input type="number" step="any" id="guardarEmpleados_celular" data-parametro="celular" data-tipo="numero" value="0" />
<label for="guardarEmpleados_fechaIngreso">fechaIngreso</label> <input type="text" id="guardarEmpleados_fechaIngreso" data-parametro="fechaIngreso" />
<label for="guardarEmpleados_profesion">profesion</label> <input type="number" id="guardarEmpleados_profesion" data-parametro="profesion" data-tipo="entero" value="0" />
<label for="guardarEmpleados_cargo">cargo</label> <input type="number" id="guardarEmpleados_cargo" data-parametro="cargo" data-tipo="entero" value="0" />
<label for="guardarEmpleados_empresa">empresa</label> <input type="text" id="guardarEmpleados_empresa" data-parametro="empresa" />
<label for="guardarEmpleados_sucursal">sucursal</label> <input type="number" id="guardarEmpleados_sucursal" data-parametro="sucursal" data-tipo="entero" value="0" />
<label for="guardarEmpleados_sueldo">sueldo</label> <input type="number" step="any" id="guardarEmpleados_sueldo" data-parametro="sueldo" data-tipo="numero" value="0" />
<label for="guardarEmpleados_insertar">insertar</label> <input type="checkbox" id="guardarEmpleados_insertar" data-parametro="insertar" />
<label for="guardarEmpleados_foto">foto</label> <input type="text" id="guardarEmpleados_foto" data-parametro="foto" />
<label for="guardarEmpleados_tipoEmpleado">tipoEmpleado</label> <input type="number" id="guardarEmpleados_tipoEmpleado" data-parametro="tipoEmpleado" data-tipo="entero" value="0" />
<label for="guardarEmpleados_codTarjeta">codTarjeta</label> <input type="text" id="guardarEmpleados_codTarjeta" data-parametro="codTarjeta" />
<label for="guardarEmpleados_esGerente">esGerente</label> <input type="checkbox" id="guardarEmpleados_esGerente" data-parametro="esGerente" />
<label for="guardarEmpleados_huella">huella</label> <input type="checkbox" id="guardarEmpleados_huella" data-parametro="huella" />
<label for="guardarEmpleados_chkExtranjero">chkExtranjero</label> <input type="checkbox" id="guardarEmpleados_chkExtranjero" data-parametro="chkExtranjero" />
<label for="guardarEmpleados_emp_identificacionString">emp_identificacionString</label> <input type="text" id="guardarEmpleados_emp_identificacionString" data-parametro="emp_identificacionString" />
<label for="guardarEmpleados_inttipo_persona">inttipo_persona</label> <input type="number" id="guardarEmpleados_inttipo_persona" data-parametro="inttipo_persona" data-tipo="entero" value="0" />
<label for="guardarEmpleados_RUC">RUC</label> <input type="text" id="guardarEmpleados_RUC" data-parametro="RUC" />
<label for="guardarEmpleados_bitCarnetdevacunaciondeCOVID19">bitCarnetdevacunaciondeCOVID19</label> <input type="checkbox" id="guardarEmpleados_bitCarnetdevacunaciondeCOVID19" data-parametro="bitCarnetdevacunaciondeCOVID19" />
<label for="guardarEmpleados_IMGCarnetdevacunaciondeCOVID19">IMGCarnetdevacunaciondeCOVID19</label> <input type="text" id="guardarEmpleados_IMGCarnetdevacunaciondeCOVID19" data-parametro="IMGCarnetdevacunaciondeCOVID19" />
<input type="button" value="guardarEmpleados" onclick="consultarInforme('guardarEmpleados', '#m_guardarEmpleados')" />
</fieldset>
<fieldset id="m_convertImage3"><legend>convertImage3</legend>
<label for="convertImage3_id">id</label> <input type="text" id="convertImage3_id" data-parametro="id" />
<input type="button" value="convertImage3" onclick="consultarInforme('convertImage3', '#m_convertImage3')" />
</fieldset>
<fieldset id="m_convertImageCovid"><legend>convertImageCovid</legend>
<label for="convertImageCovid_id">id</label> <input type="text" id="convertImageCovid_id" data-parametro="id" />
<input type="button" value="convertImageCovid" onclick="consultarInforme('convertImageCovid', '#m_convertImageCovid')" />
</fieldset>
<fieldset id="m_selectCargos"><legend>selectCargos</legend>
<input type="button" value="selectCargos" onclick="consultarInforme('selectCargos', '#m_selectCargos')" />
</fieldset>
<fieldset id="m_filterEmployee"><legend>filterEmployee</legend>
<label for="filterEmployee_idCargo">idCargo</label> <input type="text" id="filterEmployee_idCargo" data-parametro="idCargo" />
<label for="filterEmployee_estado">estado</label> <input type="text" id="filterEmployee_estado" data-parametro="estado" />
<input type="button" value="filterEmployee" onclick="consultarInforme('filterEmployee', '#m_filterEmployee')" />
</fieldset>
<fieldset id="m_consultarIdClienteAlfanumerico"><legend>consultarIdClienteAlfanumerico</legend>
<input type="button" value="consultarIdClienteAlfanumerico" onclick="consultarInforme('consultarIdClienteAlfanumerico', '#m_consultarIdClienteAlfanumerico')" />
</fieldset>
<fieldset id="m_TraerConsecutivo"><legend>TraerConsecutivo</legend>
<input type="button" value="TraerConsecutivo" onclick="consultarInforme('TraerConsecutivo', '#m_TraerConsecutivo')" />
</fieldset>
<fieldset id="m_ValidarCedula"><legend>ValidarCedula</legend>
<label for="ValidarCedula_UpdateVld">UpdateVld</label> <input type="checkbox" id="ValidarCedula_UpdateVld" data-parametro="UpdateVld" />
<label for="ValidarCedula_cc">cc</label> <input type="text" id="ValidarCedula_cc" data-parametro="cc" />
<input type="button" value="ValidarCedula" onclick="consultarInforme('ValidarCedula', '#m_ValidarCedula')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
