<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Maestros.SucursalesNew" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_cargarSucursales"><legend>cargarSucursales</legend>
<input type="button" value="cargarSucursales" onclick="consultarInforme('cargarSucursales', '#m_cargarSucursales')" />
</fieldset>
<fieldset id="m_cargarEditarSucursales"><legend>cargarEditarSucursales</legend>
<label for="cargarEditarSucursales_id">id</label> <input type="number" id="cargarEditarSucursales_id" data-parametro="id" data-tipo="entero" value="0" />
<input type="button" value="cargarEditarSucursales" onclick="consultarInforme('cargarEditarSucursales', '#m_cargarEditarSucursales')" />
</fieldset>
<fieldset id="m_guardarSucursalUpdate"><legend>guardarSucursalUpdate</legend>
<label for="guardarSucursalUpdate_SupdSav_suc_intpkIdentificacion">suc_intpkIdentificacion</label> <input type="number" id="guardarSucursalUpdate_SupdSav_suc_intpkIdentificacion" data-parametro="SupdSav.suc_intpkIdentificacion" data-tipo="entero" value="0" />
<label for="guardarSucursalUpdate_SupdSav_suc_strfkGimnasioNit">suc_strfkGimnasioNit</label> <input type="text" id="guardarSucursalUpdate_SupdSav_suc_strfkGimnasioNit" data-parametro="SupdSav.suc_strfkGimnasioNit" />
<label for="guardarSucursalUpdate_SupdSav_suc_strCodigo">suc_strCodigo</label> <input type="text" id="guardarSucursalUpdate_SupdSav_suc_strCodigo" data-parametro="SupdSav.suc_strCodigo" />
<label for="guardarSucursalUpdate_SupdSav_suc_strNombre">suc_strNombre</label> <input type="text" id="guardarSucursalUpdate_SupdSav_suc_strNombre" data-parametro="SupdSav.suc_strNombre" />
<label for="guardarSucursalUpdate_SupdSav_suc_strDireccion">suc_strDireccion</label> <input type="text" id="guardarSucursalUpdate_SupdSav_suc_strDireccion" data-parametro="SupdSav.suc_strDireccion" />
<label for="guardarSucursalUpdate_SupdSav_suc_strTelefono">suc_strTelefono</label> <input type="text" id="guardarSucursalUpdate_SupdSav_suc_strTelefono" data-parametro="SupdSav.suc_strTelefono" />
<label for="guardarSucursalUpdate_SupdSav_suc_strfkEmpleado">suc_strfkEmpleado</label> <input type="text" id="guardarSucursalUpdate_SupdSav_suc_strfkEmpleado" data-parametro="SupdSav.suc_strfkEmpleado" />
<label for="guardarSucursalUpdate_SupdSav_suc_intfkCodigoDian">suc_intfkCodigoDian</label> <input type="number" id="guardarSucursalUpdate_SupdSav_suc_intfkCodigoDian" data-parametro="SupdSav.suc_intfkCodigoDian" data-tipo="entero" value="0" />
<label for="guardarSucursalUpdate_SupdSav_suc_bitActiva">suc_bitActiva</label> <input type="checkbox" id="guardarSucursalUpdate_SupdSav_suc_bitActiva" data-parametro="SupdSav.suc_bitActiva" />
<label for="guardarSucursalUpdate_SupdSav_suc_bitCambiarFechaInicioDiaCompra">suc_bitCambiarFechaInicioDiaCompra</label> <input type="checkbox" id="guardarSucursalUpdate_SupdSav_suc_bitCambiarFechaInicioDiaCompra" data-parametro="SupdSav.suc_bitCambiarFechaInicioDiaCompra" />
<label for="guardarSucursalUpdate_SupdSav_suc_bitPermiteCambioPlan">suc_bitPermiteCambioPlan</label> <input type="checkbox" id="guardarSucursalUpdate_SupdSav_suc_bitPermiteCambioPlan" data-parametro="SupdSav.suc_bitPermiteCambioPlan" />
<label for="guardarSucursalUpdate_SupdSav_suc_strDescripcionCampo1">suc_strDescripcionCampo1</label> <input type="text" id="guardarSucursalUpdate_SupdSav_suc_strDescripcionCampo1" data-parametro="SupdSav.suc_strDescripcionCampo1" />
<label for="guardarSucursalUpdate_SupdSav_suc_strDescripcionCampo2">suc_strDescripcionCampo2</label> <input type="text" id="guardarSucursalUpdate_SupdSav_suc_strDescripcionCampo2" data-parametro="SupdSav.suc_strDescripcionCampo2" />
<label for="guardarSucursalUpdate_SupdSav_suc_strDescripcionCampo3">suc_strDescripcionCampo3</label> <input type="text" id="guardarSucursalUpdate_SupdSav_suc_strDescripcionCampo3" data-parametro="SupdSav.suc_strDescripcionCampo3" />
<label for="guardarSucursalUpdate_SupdSav_suc_dtmHoraFinTurnoManana">suc_dtmHoraFinTurnoManana</label> <input type="date" id="guardarSucursalUpdate_SupdSav_suc_dtmHoraFinTurnoManana" data-parametro="SupdSav.suc_dtmHoraFinTurnoManana" data-tipo="fecha" />
<label for="guardarSucursalUpdate_SupdSav_suc_strDatoCorreo">suc_strDatoCorreo</label> <input type="text" id="guardarSucursalUpdate_SupdSav_suc_strDatoCorreo" data-parametro="SupdSav.suc_strDatoCorreo" />
<label for="guardarSucursalUpdate_SupdSav_suc_strDatoFtp">suc_strDatoFtp</label> <input type="text" id="guardarSucursalUpdate_SupdSav_suc_strDatoFtp" data-parametro="SupdSav.suc_strDatoFtp" />
<label for="guardarSucursalUpdate_SupdSav_suc_strDatoPagina">suc_strDatoPagina</label> <input type="text" id="guardarSucursalUpdate_SupdSav_suc_strDatoPagina" data-parametro="SupdSav.suc_strDatoPagina" />
<label for="guardarSucursalUpdate_SupdSav_suc_modificado">suc_modificado</label> <input type="number" id="guardarSucursalUpdate_SupdSav_suc_modificado" data-parametro="SupdSav.suc_modificado" data-tipo="entero" value="0" />
<label for="guardarSucursalUpdate_SupdSav_bool_modificado_replica">bool_modificado_replica</label> <input type="number" id="guardarSucursalUpdate_SupdSav_bool_modificado_replica" data-parametro="SupdSav.bool_modificado_replica" data-tipo="entero" value="0" />
<label for="guardarSucursalUpdate_SupdSav_cdgimnasio">cdgimnasio</label> <input type="number" id="guardarSucursalUpdate_SupdSav_cdgimnasio" data-parametro="SupdSav.cdgimnasio" data-tipo="entero" value="0" />
<label for="guardarSucursalUpdate_SupdSav_suc_Codigo_MSW">suc_Codigo_MSW</label> <input type="number" id="guardarSucursalUpdate_SupdSav_suc_Codigo_MSW" data-parametro="SupdSav.suc_Codigo_MSW" data-tipo="entero" value="0" />
<label for="guardarSucursalUpdate_SupdSav_suc_intfkCodigoDianWeb">suc_intfkCodigoDianWeb</label> <input type="number" id="guardarSucursalUpdate_SupdSav_suc_intfkCodigoDianWeb" data-parametro="SupdSav.suc_intfkCodigoDianWeb" data-tipo="entero" value="0" />
<label for="guardarSucursalUpdate_SupdSav_strNuCLA">strNuCLA</label> <input type="text" id="guardarSucursalUpdate_SupdSav_strNuCLA" data-parametro="SupdSav.strNuCLA" />
<label for="guardarSucursalUpdate_SupdSav_bits_replica">bits_replica</label> <input type="text" id="guardarSucursalUpdate_SupdSav_bits_replica" data-parametro="SupdSav.bits_replica" />
<label for="guardarSucursalUpdate_SupdSav_suc_strCodInfraestructuraCob">suc_strCodInfraestructuraCob</label> <input type="text" id="guardarSucursalUpdate_SupdSav_suc_strCodInfraestructuraCob" data-parametro="SupdSav.suc_strCodInfraestructuraCob" />
<label for="guardarSucursalUpdate_SupdSav_suc_strIDCentro_TG">suc_strIDCentro_TG</label> <input type="text" id="guardarSucursalUpdate_SupdSav_suc_strIDCentro_TG" data-parametro="SupdSav.suc_strIDCentro_TG" />
<label for="guardarSucursalUpdate_SupdSav_suc_strToken_TG">suc_strToken_TG</label> <input type="text" id="guardarSucursalUpdate_SupdSav_suc_strToken_TG" data-parametro="SupdSav.suc_strToken_TG" />
<label for="guardarSucursalUpdate_SupdSav_suc_Ciudad">suc_Ciudad</label> <input type="number" id="guardarSucursalUpdate_SupdSav_suc_Ciudad" data-parametro="SupdSav.suc_Ciudad" data-tipo="entero" value="0" />
<label for="guardarSucursalUpdate_SupdSav_suc_Departamento">suc_Departamento</label> <input type="number" id="guardarSucursalUpdate_SupdSav_suc_Departamento" data-parametro="SupdSav.suc_Departamento" data-tipo="entero" value="0" />
<label for="guardarSucursalUpdate_SupdSav_suc_strHorario">suc_strHorario</label> <input type="text" id="guardarSucursalUpdate_SupdSav_suc_strHorario" data-parametro="SupdSav.suc_strHorario" />
<label for="guardarSucursalUpdate_SupdSav_suc_strCodCompInterfazCont">suc_strCodCompInterfazCont</label> <input type="text" id="guardarSucursalUpdate_SupdSav_suc_strCodCompInterfazCont" data-parametro="SupdSav.suc_strCodCompInterfazCont" />
<label for="guardarSucursalUpdate_SupdSav_suc_Pais">suc_Pais</label> <input type="number" id="guardarSucursalUpdate_SupdSav_suc_Pais" data-parametro="SupdSav.suc_Pais" data-tipo="entero" value="0" />
<label for="guardarSucursalUpdate_SupdSav_suc_dtmFechaApertura">suc_dtmFechaApertura</label> <input type="text" id="guardarSucursalUpdate_SupdSav_suc_dtmFechaApertura" data-parametro="SupdSav.suc_dtmFechaApertura" />
<label for="guardarSucursalUpdate_SupdSav_GuardarImprimeFactura">GuardarImprimeFactura</label> <input type="checkbox" id="guardarSucursalUpdate_SupdSav_GuardarImprimeFactura" data-parametro="SupdSav.GuardarImprimeFactura" />
<label for="guardarSucursalUpdate_SupdSav_swPreapertura">swPreapertura</label> <input type="checkbox" id="guardarSucursalUpdate_SupdSav_swPreapertura" data-parametro="SupdSav.swPreapertura" />
<label for="guardarSucursalUpdate_SupdSav_suc_strMail">suc_strMail</label> <input type="text" id="guardarSucursalUpdate_SupdSav_suc_strMail" data-parametro="SupdSav.suc_strMail" />
<label for="guardarSucursalUpdate_SupdSav_div_intId">div_intId</label> <input type="number" id="guardarSucursalUpdate_SupdSav_div_intId" data-parametro="SupdSav.div_intId" data-tipo="entero" value="0" />
<label for="guardarSucursalUpdate_SupdSav_insertar">insertar</label> <input type="checkbox" id="guardarSucursalUpdate_SupdSav_insertar" data-parametro="SupdSav.insertar" />
<label for="guardarSucursalUpdate_SupdSav_benefitsList">benefitsList</label> <input type="text" id="guardarSucursalUpdate_SupdSav_benefitsList" data-parametro="SupdSav.benefitsList" />
<label for="guardarSucursalUpdate_SupdSav_imgList">imgList</label> <input type="text" id="guardarSucursalUpdate_SupdSav_imgList" data-parametro="SupdSav.imgList" />
<label for="guardarSucursalUpdate_SupdSav_cantidadlicencia">cantidadlicencia</label> <input type="number" id="guardarSucursalUpdate_SupdSav_cantidadlicencia" data-parametro="SupdSav.cantidadlicencia" data-tipo="entero" value="0" />
<label for="guardarSucursalUpdate_SupdSav_suc_strCodCentroCostos">suc_strCodCentroCostos</label> <input type="text" id="guardarSucursalUpdate_SupdSav_suc_strCodCentroCostos" data-parametro="SupdSav.suc_strCodCentroCostos" />
<label for="guardarSucursalUpdate_SupdSav_healthAdministratorEntityCode">healthAdministratorEntityCode</label> <input type="text" id="guardarSucursalUpdate_SupdSav_healthAdministratorEntityCode" data-parametro="SupdSav.healthAdministratorEntityCode" />
<label for="guardarSucursalUpdate_SupdSav_nameHealthAdministratorEntity">nameHealthAdministratorEntity</label> <input type="text" id="guardarSucursalUpdate_SupdSav_nameHealthAdministratorEntity" data-parametro="SupdSav.nameHealthAdministratorEntity" />
<label for="guardarSucursalUpdate_SupdSav_codeHealthServiceProvider">codeHealthServiceProvider</label> <input type="text" id="guardarSucursalUpdate_SupdSav_codeHealthServiceProvider" data-parametro="SupdSav.codeHealthServiceProvider" />
<label for="guardarSucursalUpdate_SupdSav_suc_strMediosDePago">suc_strMediosDePago</label> <input type="text" id="guardarSucursalUpdate_SupdSav_suc_strMediosDePago" data-parametro="SupdSav.suc_strMediosDePago" />
<label for="guardarSucursalUpdate_SupdSav_applyCommissionDA">applyCommissionDA</label> <input type="checkbox" id="guardarSucursalUpdate_SupdSav_applyCommissionDA" data-parametro="SupdSav.applyCommissionDA" />
<label for="guardarSucursalUpdate_SupdSav_commissionDAId">commissionDAId</label> <input type="number" id="guardarSucursalUpdate_SupdSav_commissionDAId" data-parametro="SupdSav.commissionDAId" data-tipo="entero" value="0" />
<label for="guardarSucursalUpdate_SupdSav_hora">hora</label> <input type="text" id="guardarSucursalUpdate_SupdSav_hora" data-parametro="SupdSav.hora" />
<label for="guardarSucursalUpdate_SupdSav_EstablishmentInvoiceNumber">EstablishmentInvoiceNumber</label> <input type="text" id="guardarSucursalUpdate_SupdSav_EstablishmentInvoiceNumber" data-parametro="SupdSav.EstablishmentInvoiceNumber" />
<label for="guardarSucursalUpdate_SupdSav_apiTokenForTechnologicalSupplier">apiTokenForTechnologicalSupplier</label> <input type="text" id="guardarSucursalUpdate_SupdSav_apiTokenForTechnologicalSupplier" data-parametro="SupdSav.apiTokenForTechnologicalSupplier" />
<input type="button" value="guardarSucursalUpdate" onclick="consultarInforme('guardarSucursalUpdate', '#m_guardarSucursalUpdate')" />
</fieldset>
<fieldset id="m_GetDataSelect"><legend>GetDataSelect</legend>
<label for="GetDataSelect_selectId">selectId</label> <input type="text" id="GetDataSelect_selectId" data-parametro="selectId" />
<label for="GetDataSelect_codDptoPais">codDptoPais</label> <input type="number" id="GetDataSelect_codDptoPais" data-parametro="codDptoPais" data-tipo="entero" value="0" />
<input type="button" value="GetDataSelect" onclick="consultarInforme('GetDataSelect', '#m_GetDataSelect')" />
</fieldset>
<fieldset id="m_GetBenefits"><legend>GetBenefits</legend>
<label for="GetBenefits_branchId">branchId</label> <input type="number" id="GetBenefits_branchId" data-parametro="branchId" data-tipo="entero" value="0" />
<input type="button" value="GetBenefits" onclick="consultarInforme('GetBenefits', '#m_GetBenefits')" />
</fieldset>
<fieldset id="m_GetSpecificBenefit"><legend>GetSpecificBenefit</legend>
<label for="GetSpecificBenefit_benefitId">benefitId</label> <input type="number" id="GetSpecificBenefit_benefitId" data-parametro="benefitId" data-tipo="entero" value="0" />
<input type="button" value="GetSpecificBenefit" onclick="consultarInforme('GetSpecificBenefit', '#m_GetSpecificBenefit')" />
</fieldset>
<fieldset id="m_LoadImages"><legend>LoadImages</legend>
<label for="LoadImages_branchId">branchId</label> <input type="number" id="LoadImages_branchId" data-parametro="branchId" data-tipo="entero" value="0" />
<input type="button" value="LoadImages" onclick="consultarInforme('LoadImages', '#m_LoadImages')" />
</fieldset>
<fieldset id="m_DeleteImage"><legend>DeleteImage</legend>
<label for="DeleteImage_branchId">branchId</label> <input type="number" id="DeleteImage_branchId" data-parametro="branchId" data-tipo="entero" value="0" />
<label for="DeleteImage_imageId">imageId</label> <input type="number" id="DeleteImage_imageId" data-parametro="imageId" data-tipo="entero" value="0" />
<input type="button" value="DeleteImage" onclick="consultarInforme('DeleteImage', '#m_DeleteImage')" />
</fieldset>
<fieldset id="m_SaveImage"><legend>SaveImage</legend>
<label for="SaveImage_branchId">branchId</label> <input type="number" id="SaveImage_branchId" data-parametro="branchId" data-tipo="entero" value="0" />
<label for="SaveImage_imageCanvas">imageCanvas</label> <input type="text" id="SaveImage_imageCanvas" data-parametro="imageCanvas" />
<label for="SaveImage_imageName">imageName</label> <input type="text" id="SaveImage_imageName" data-parametro="imageName" />
<input type="button" value="SaveImage" onclick="consultarInforme('SaveImage', '#m_SaveImage')" />
</fieldset>
<fieldset id="m_CargardatosEmpresaMelleTia"><legend>CargardatosEmpresaMelleTia</legend>
<input type="button" value="CargardatosEmpresaMelleTia" onclick="consultarInforme('CargardatosEmpresaMelleTia', '#m_CargardatosEmpresaMelleTia')" />
</fieldset>
<fieldset id="m_ConsultarConsetivoDian"><legend>ConsultarConsetivoDian</legend>
<label for="ConsultarConsetivoDian_dia_codigo">dia_codigo</label> <input type="text" id="ConsultarConsetivoDian_dia_codigo" data-parametro="dia_codigo" />
<label for="ConsultarConsetivoDian_intsuc">intsuc</label> <input type="text" id="ConsultarConsetivoDian_intsuc" data-parametro="intsuc" />
<input type="button" value="ConsultarConsetivoDian" onclick="consultarInforme('ConsultarConsetivoDian', '#m_ConsultarConsetivoDian')" />
</fieldset>
<fieldset id="m_GetAdditionalCashingList"><legend>GetAdditionalCashingList</legend>
<input type="button" value="GetAdditionalCashingList" onclick="consultarInforme('GetAdditionalCashingList', '#m_GetAdditionalCashingList')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
