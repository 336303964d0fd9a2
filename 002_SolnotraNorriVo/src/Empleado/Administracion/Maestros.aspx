<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Maestros" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_SaveBenefit"><legend>SaveBenefit</legend>
<label for="SaveBenefit_benefitId">benefitId</label> <input type="number" id="SaveBenefit_benefitId" data-parametro="benefitId" data-tipo="entero" value="0" />
<label for="SaveBenefit_description">description</label> <input type="text" id="SaveBenefit_description" data-parametro="description" />
<label for="SaveBenefit_applyBranch">applyBranch</label> <input type="checkbox" id="SaveBenefit_applyBranch" data-parametro="applyBranch" />
<label for="SaveBenefit_applyPlan">applyPlan</label> <input type="checkbox" id="SaveBenefit_applyPlan" data-parametro="applyPlan" />
<label for="SaveBenefit_active">active</label> <input type="checkbox" id="SaveBenefit_active" data-parametro="active" />
<label for="SaveBenefit_eventName">eventName</label> <input type="text" id="SaveBenefit_eventName" data-parametro="eventName" />
<input type="button" value="SaveBenefit" onclick="consultarInforme('SaveBenefit', '#m_SaveBenefit')" />
</fieldset>
<fieldset id="m_GetSpecificBenefit"><legend>GetSpecificBenefit</legend>
<label for="GetSpecificBenefit_benefitId">benefitId</label> <input type="number" id="GetSpecificBenefit_benefitId" data-parametro="benefitId" data-tipo="entero" value="0" />
<input type="button" value="GetSpecificBenefit" onclick="consultarInforme('GetSpecificBenefit', '#m_GetSpecificBenefit')" />
</fieldset>
<fieldset id="m_AdministracionRegistrosEvaluacionAptitudFisica"><legend>AdministracionRegistrosEvaluacionAptitudFisica</legend>
<label for="AdministracionRegistrosEvaluacionAptitudFisica_intId">intId</label> <input type="number" id="AdministracionRegistrosEvaluacionAptitudFisica_intId" data-parametro="intId" data-tipo="entero" value="0" />
<label for="AdministracionRegistrosEvaluacionAptitudFisica_strDescripcion">strDescripcion</label> <input type="text" id="AdministracionRegistrosEvaluacionAptitudFisica_strDescripcion" data-parametro="strDescripcion" />
<label for="AdministracionRegistrosEvaluacionAptitudFisica_bitEstado">bitEstado</label> <input type="number" id="AdministracionRegistrosEvaluacionAptitudFisica_bitEstado" data-parametro="bitEstado" data-tipo="entero" value="0" />
<label for="AdministracionRegistrosEvaluacionAptitudFisica_strMaestro">strMaestro</label> <input type="text" id="AdministracionRegistrosEvaluacionAptitudFisica_strMaestro" data-parametro="strMaestro" />
<input type="button" value="AdministracionRegistrosEvaluacionAptitudFisica" onclick="consultarInforme('AdministracionRegistrosEvaluacionAptitudFisica', '#m_AdministracionRegistrosEvaluacionAptitudFisica')" />
</fieldset>
<fieldset id="m_obtenerDatosUnidadMedida"><legend>obtenerDatosUnidadMedida</legend>
<input type="button" value="obtenerDatosUnidadMedida" onclick="consultarInforme('obtenerDatosUnidadMedida', '#m_obtenerDatosUnidadMedida')" />
</fieldset>
<fieldset id="m_administrarDatosUnidadMedida"><legend>administrarDatosUnidadMedida</legend>
<label for="administrarDatosUnidadMedida_dataReq">dataReq</label> <input type="text" id="administrarDatosUnidadMedida_dataReq" data-parametro="dataReq" data-tipo="json" />
<input type="button" value="administrarDatosUnidadMedida" onclick="consultarInforme('administrarDatosUnidadMedida', '#m_administrarDatosUnidadMedida')" />
</fieldset>
<fieldset id="m_obtenerDatosDenominacionMoneda"><legend>obtenerDatosDenominacionMoneda</legend>
<input type="button" value="obtenerDatosDenominacionMoneda" onclick="consultarInforme('obtenerDatosDenominacionMoneda', '#m_obtenerDatosDenominacionMoneda')" />
</fieldset>
<fieldset id="m_administrarDenominacionMoneda"><legend>administrarDenominacionMoneda</legend>
<label for="administrarDenominacionMoneda_dataReq">dataReq</label> <input type="text" id="administrarDenominacionMoneda_dataReq" data-parametro="dataReq" data-tipo="json" />
<input type="button" value="administrarDenominacionMoneda" onclick="consultarInforme('administrarDenominacionMoneda', '#m_administrarDenominacionMoneda')" />
</fieldset>
<fieldset id="m_obtenerDatosMoneda"><legend>obtenerDatosMoneda</legend>
<input type="button" value="obtenerDatosMoneda" onclick="consultarInforme('obtenerDatosMoneda', '#m_obtenerDatosMoneda')" />
</fieldset>
<fieldset id="m_fillMasterTables"><legend>fillMasterTables</legend>
<label for="fillMasterTables__id">_id</label> <input type="text" id="fillMasterTables__id" data-parametro="_id" />
<input type="button" value="fillMasterTables" onclick="consultarInforme('fillMasterTables', '#m_fillMasterTables')" />
</fieldset>
<fieldset id="m_fillMasterTablesWithStatus"><legend>fillMasterTablesWithStatus</legend>
<label for="fillMasterTablesWithStatus__id">_id</label> <input type="text" id="fillMasterTablesWithStatus__id" data-parametro="_id" />
<input type="button" value="fillMasterTablesWithStatus" onclick="consultarInforme('fillMasterTablesWithStatus', '#m_fillMasterTablesWithStatus')" />
</fieldset>
<fieldset id="m_fillMasterCombo"><legend>fillMasterCombo</legend>
<label for="fillMasterCombo__id">_id</label> <input type="text" id="fillMasterCombo__id" data-parametro="_id" />
<label for="fillMasterCombo__paramId">_paramId</label> <input type="text" id="fillMasterCombo__paramId" data-parametro="_paramId" />
<input type="button" value="fillMasterCombo" onclick="consultarInforme('fillMasterCombo', '#m_fillMasterCombo')" />
</fieldset>
<fieldset id="m_fillMasterComboPaises"><legend>fillMasterComboPaises</legend>
<label for="fillMasterComboPaises__id">_id</label> <input type="text" id="fillMasterComboPaises__id" data-parametro="_id" />
<input type="button" value="fillMasterComboPaises" onclick="consultarInforme('fillMasterComboPaises', '#m_fillMasterComboPaises')" />
</fieldset>
<fieldset id="m_fillMasterComboRangosEdad"><legend>fillMasterComboRangosEdad</legend>
<label for="fillMasterComboRangosEdad__id">_id</label> <input type="text" id="fillMasterComboRangosEdad__id" data-parametro="_id" />
<input type="button" value="fillMasterComboRangosEdad" onclick="consultarInforme('fillMasterComboRangosEdad', '#m_fillMasterComboRangosEdad')" />
</fieldset>
<fieldset id="m_fillMasterComboSubGTipoGasto"><legend>fillMasterComboSubGTipoGasto</legend>
<label for="fillMasterComboSubGTipoGasto__id">_id</label> <input type="text" id="fillMasterComboSubGTipoGasto__id" data-parametro="_id" />
<label for="fillMasterComboSubGTipoGasto__paramId">_paramId</label> <input type="text" id="fillMasterComboSubGTipoGasto__paramId" data-parametro="_paramId" />
<input type="button" value="fillMasterComboSubGTipoGasto" onclick="consultarInforme('fillMasterComboSubGTipoGasto', '#m_fillMasterComboSubGTipoGasto')" />
</fieldset>
<fieldset id="m_fillMasterTableEquivalencias"><legend>fillMasterTableEquivalencias</legend>
<label for="fillMasterTableEquivalencias_nombreTabla">nombreTabla</label> <input type="text" id="fillMasterTableEquivalencias_nombreTabla" data-parametro="nombreTabla" />
<label for="fillMasterTableEquivalencias_codTipoEquivalencia">codTipoEquivalencia</label> <input type="number" id="fillMasterTableEquivalencias_codTipoEquivalencia" data-parametro="codTipoEquivalencia" data-tipo="entero" value="0" />
<label for="fillMasterTableEquivalencias_codDptoPais">codDptoPais</label> <input type="number" id="fillMasterTableEquivalencias_codDptoPais" data-parametro="codDptoPais" data-tipo="entero" value="0" />
<input type="button" value="fillMasterTableEquivalencias" onclick="consultarInforme('fillMasterTableEquivalencias', '#m_fillMasterTableEquivalencias')" />
</fieldset>
<fieldset id="m_InsertOrUpdateMaster"><legend>InsertOrUpdateMaster</legend>
<label for="InsertOrUpdateMaster__id">_id</label> <input type="text" id="InsertOrUpdateMaster__id" data-parametro="_id" />
<label for="InsertOrUpdateMaster__paramIdEdit">_paramIdEdit</label> <input type="text" id="InsertOrUpdateMaster__paramIdEdit" data-parametro="_paramIdEdit" />
<label for="InsertOrUpdateMaster__newDescrp">_newDescrp</label> <input type="text" id="InsertOrUpdateMaster__newDescrp" data-parametro="_newDescrp" />
<label for="InsertOrUpdateMaster__idCombo">_idCombo</label> <input type="text" id="InsertOrUpdateMaster__idCombo" data-parametro="_idCombo" />
<label for="InsertOrUpdateMaster__postalCode">_postalCode</label> <input type="text" id="InsertOrUpdateMaster__postalCode" data-parametro="_postalCode" />
<label for="InsertOrUpdateMaster__codeString">_codeString</label> <input type="text" id="InsertOrUpdateMaster__codeString" data-parametro="_codeString" />
<input type="button" value="InsertOrUpdateMaster" onclick="consultarInforme('InsertOrUpdateMaster', '#m_InsertOrUpdateMaster')" />
</fieldset>
<fieldset id="m_InsertOrUpdateMasterWithStatus"><legend>InsertOrUpdateMasterWithStatus</legend>
<label for="InsertOrUpdateMasterWithStatus__id">_id</label> <input type="text" id="InsertOrUpdateMasterWithStatus__id" data-parametro="_id" />
<label for="InsertOrUpdateMasterWithStatus__paramIdEdit">_paramIdEdit</label> <input type="text" id="InsertOrUpdateMasterWithStatus__paramIdEdit" data-parametro="_paramIdEdit" />
<label for="InsertOrUpdateMasterWithStatus__newDescrp">_newDescrp</label> <input type="text" id="InsertOrUpdateMasterWithStatus__newDescrp" data-parametro="_newDescrp" />
<label for="InsertOrUpdateMasterWithStatus_state">state</label> <input type="checkbox" id="InsertOrUpdateMasterWithStatus_state" data-parametro="state" />
<input type="button" value="InsertOrUpdateMasterWithStatus" onclick="consultarInforme('InsertOrUpdateMasterWithStatus', '#m_InsertOrUpdateMasterWithStatus')" />
</fieldset>
<fieldset id="m_InsertOrUpdateMasterSubGTipoGasto"><legend>InsertOrUpdateMasterSubGTipoGasto</legend>
<label for="InsertOrUpdateMasterSubGTipoGasto__id">_id</label> <input type="text" id="InsertOrUpdateMasterSubGTipoGasto__id" data-parametro="_id" />
<label for="InsertOrUpdateMasterSubGTipoGasto__paramIdEdit">_paramIdEdit</label> <input type="text" id="InsertOrUpdateMasterSubGTipoGasto__paramIdEdit" data-parametro="_paramIdEdit" />
<label for="InsertOrUpdateMasterSubGTipoGasto__newDescrp">_newDescrp</label> <input type="text" id="InsertOrUpdateMasterSubGTipoGasto__newDescrp" data-parametro="_newDescrp" />
<label for="InsertOrUpdateMasterSubGTipoGasto__idCombo">_idCombo</label> <input type="text" id="InsertOrUpdateMasterSubGTipoGasto__idCombo" data-parametro="_idCombo" />
<label for="InsertOrUpdateMasterSubGTipoGasto__tipoGasto">_tipoGasto</label> <input type="text" id="InsertOrUpdateMasterSubGTipoGasto__tipoGasto" data-parametro="_tipoGasto" />
<label for="InsertOrUpdateMasterSubGTipoGasto__exgProv">_exgProv</label> <input type="checkbox" id="InsertOrUpdateMasterSubGTipoGasto__exgProv" data-parametro="_exgProv" />
<input type="button" value="InsertOrUpdateMasterSubGTipoGasto" onclick="consultarInforme('InsertOrUpdateMasterSubGTipoGasto', '#m_InsertOrUpdateMasterSubGTipoGasto')" />
</fieldset>
<fieldset id="m_InsertOrUpdateMasterPaises"><legend>InsertOrUpdateMasterPaises</legend>
<label for="InsertOrUpdateMasterPaises__id">_id</label> <input type="text" id="InsertOrUpdateMasterPaises__id" data-parametro="_id" />
<label for="InsertOrUpdateMasterPaises__paramIdEdit">_paramIdEdit</label> <input type="text" id="InsertOrUpdateMasterPaises__paramIdEdit" data-parametro="_paramIdEdit" />
<label for="InsertOrUpdateMasterPaises__newDescrp">_newDescrp</label> <input type="text" id="InsertOrUpdateMasterPaises__newDescrp" data-parametro="_newDescrp" />
<label for="InsertOrUpdateMasterPaises__equivalencia">_equivalencia</label> <input type="text" id="InsertOrUpdateMasterPaises__equivalencia" data-parametro="_equivalencia" />
<input type="button" value="InsertOrUpdateMasterPaises" onclick="consultarInforme('InsertOrUpdateMasterPaises', '#m_InsertOrUpdateMasterPaises')" />
</fieldset>
<fieldset id="m_InsertOrUpdateMasterRangosEdad"><legend>InsertOrUpdateMasterRangosEdad</legend>
<label for="InsertOrUpdateMasterRangosEdad__id">_id</label> <input type="text" id="InsertOrUpdateMasterRangosEdad__id" data-parametro="_id" />
<label for="InsertOrUpdateMasterRangosEdad__paramIdEdit">_paramIdEdit</label> <input type="text" id="InsertOrUpdateMasterRangosEdad__paramIdEdit" data-parametro="_paramIdEdit" />
<label for="InsertOrUpdateMasterRangosEdad__newDescrp">_newDescrp</label> <input type="text" id="InsertOrUpdateMasterRangosEdad__newDescrp" data-parametro="_newDescrp" />
<label for="InsertOrUpdateMasterRangosEdad__edadMin">_edadMin</label> <input type="number" id="InsertOrUpdateMasterRangosEdad__edadMin" data-parametro="_edadMin" data-tipo="entero" value="0" />
<label for="InsertOrUpdateMasterRangosEdad__edadMax">_edadMax</label> <input type="number" id="InsertOrUpdateMasterRangosEdad__edadMax" data-parametro="_edadMax" data-tipo="entero" value="0" />
<input type="button" value="InsertOrUpdateMasterRangosEdad" onclick="consultarInforme('InsertOrUpdateMasterRangosEdad', '#m_InsertOrUpdateMasterRangosEdad')" />
</fieldset>
<fieldset id="m_InsertOrUpdateMasterEquivalencias"><legend>InsertOrUpdateMasterEquivalencias</legend>
<label for="InsertOrUpdateMasterEquivalencias_objEquivalencias_intIDMaestro">intIDMaestro</label> <input type="number" id="InsertOrUpdateMasterEquivalencias_objEquivalencias_intIDMaestro" data-parametro="objEquivalencias.intIDMaestro" data-tipo="entero" value="0" />
<label for="InsertOrUpdateMasterEquivalencias_objEquivalencias_strDescripcion">strDescripcion</label> <input type="text" id="InsertOrUpdateMasterEquivalencias_objEquivalencias_strDescripcion" data-parametro="objEquivalencias.strDescripcion" />
<label for="InsertOrUpdateMasterEquivalencias_objEquivalencias_equi_intPKCodEquivalencia">equi_intPKCodEquivalencia</label> <input type="number" id="InsertOrUpdateMasterEquivalencias_objEquivalencias_equi_intPKCodEquivalencia" data-parametro="objEquivalencias.equi_intPKCodEquivalencia" data-tipo="entero" value="0" />
<label for="InsertOrUpdateMasterEquivalencias_objEquivalencias_equi_strNombreTabla">equi_strNombreTabla</label> <input type="text" id="InsertOrUpdateMasterEquivalencias_objEquivalencias_equi_strNombreTabla" data-parametro="objEquivalencias.equi_strNombreTabla" />
<label for="InsertOrUpdateMasterEquivalencias_objEquivalencias_equi_intIdTabla">equi_intIdTabla</label> <input type="number" id="InsertOrUpdateMasterEquivalencias_objEquivalencias_equi_intIdTabla" data-parametro="objEquivalencias.equi_intIdTabla" data-tipo="entero" value="0" />
<label for="InsertOrUpdateMasterEquivalencias_objEquivalencias_equi_intTipoEquivalencia">equi_intTipoEquivalencia</label> <input type="number" id="InsertOrUpdateMasterEquivalencias_objEquivalencias_equi_intTipoEquivalencia" data-parametro="objEquivalencias.equi_intTipoEquivalencia" data-tipo="entero" value="0" />
<label for="InsertOrUpdateMasterEquivalencias_objEquivalencias_equi_strEquivalencia">equi_strEquivalencia</label> <input type="text" id="InsertOrUpdateMasterEquivalencias_objEquivalencias_equi_strEquivalencia" data-parametro="objEquivalencias.equi_strEquivalencia" />
<label for="InsertOrUpdateMasterEquivalencias_objEquivalencias_equi_intCodDptoPais">equi_intCodDptoPais</label> <input type="number" id="InsertOrUpdateMasterEquivalencias_objEquivalencias_equi_intCodDptoPais" data-parametro="objEquivalencias.equi_intCodDptoPais" data-tipo="entero" value="0" />
<label for="InsertOrUpdateMasterEquivalencias_objEquivalencias_intId">intId</label> <input type="number" id="InsertOrUpdateMasterEquivalencias_objEquivalencias_intId" data-parametro="objEquivalencias.intId" data-tipo="entero" value="0" />
<input type="button" value="InsertOrUpdateMasterEquivalencias" onclick="consultarInforme('InsertOrUpdateMasterEquivalencias', '#m_InsertOrUpdateMasterEquivalencias')" />
</fieldset>
<fieldset id="m_ValidateSession"><legend>ValidateSession</legend>
<input type="button" value="ValidateSession" onclick="consultarInforme('ValidateSession', '#m_ValidateSession')" />
</fieldset>
<fieldset id="m_ConsultarPaises"><legend>ConsultarPaises</legend>
<input type="button" value="ConsultarPaises" onclick="consultarInforme('ConsultarPaises', '#m_ConsultarPaises')" />
</fieldset>
<fieldset id="m_ConsultaDepartamentosPais"><legend>ConsultaDepartamentosPais</legend>
<label for="ConsultaDepartamentosPais_idPaisDepto">idPaisDepto</label> <input type="number" id="ConsultaDepartamentosPais_idPaisDepto" data-parametro="idPaisDepto" data-tipo="entero" value="0" />
<input type="button" value="ConsultaDepartamentosPais" onclick="consultarInforme('ConsultaDepartamentosPais', '#m_ConsultaDepartamentosPais')" />
</fieldset>
<fieldset id="m_GuardarDepartamento"><legend>GuardarDepartamento</legend>
<label for="GuardarDepartamento_idpais">idpais</label> <input type="number" id="GuardarDepartamento_idpais" data-parametro="idpais" data-tipo="entero" value="0" />
<label for="GuardarDepartamento_iddept">iddept</label> <input type="number" id="GuardarDepartamento_iddept" data-parametro="iddept" data-tipo="entero" value="0" />
<label for="GuardarDepartamento_dept">dept</label> <input type="text" id="GuardarDepartamento_dept" data-parametro="dept" />
<label for="GuardarDepartamento_stringCodeDp">stringCodeDp</label> <input type="text" id="GuardarDepartamento_stringCodeDp" data-parametro="stringCodeDp" />
<input type="button" value="GuardarDepartamento" onclick="consultarInforme('GuardarDepartamento', '#m_GuardarDepartamento')" />
</fieldset>
<fieldset id="m_getLocalIP"><legend>getLocalIP</legend>
<input type="button" value="getLocalIP" onclick="consultarInforme('getLocalIP', '#m_getLocalIP')" />
</fieldset>
<fieldset id="m_saveLocalIP"><legend>saveLocalIP</legend>
<label for="saveLocalIP_ip">ip</label> <input type="text" id="saveLocalIP_ip" data-parametro="ip" />
<label for="saveLocalIP_name">name</label> <input type="text" id="saveLocalIP_name" data-parametro="name" />
<input type="button" value="saveLocalIP" onclick="consultarInforme('saveLocalIP', '#m_saveLocalIP')" />
</fieldset>
<fieldset id="m_editLocalIP"><legend>editLocalIP</legend>
<label for="editLocalIP_ip">ip</label> <input type="text" id="editLocalIP_ip" data-parametro="ip" />
<label for="editLocalIP_name">name</label> <input type="text" id="editLocalIP_name" data-parametro="name" />
<label for="editLocalIP_id">id</label> <input type="number" id="editLocalIP_id" data-parametro="id" data-tipo="entero" value="0" />
<input type="button" value="editLocalIP" onclick="consultarInforme('editLocalIP', '#m_editLocalIP')" />
</fieldset>
<fieldset id="m_deleteLocalIP"><legend>deleteLocalIP</legend>
<label for="deleteLocalIP_id">id</label> <input type="number" id="deleteLocalIP_id" data-parametro="id" data-tipo="entero" value="0" />
<input type="button" value="deleteLocalIP" onclick="consultarInforme('deleteLocalIP', '#m_deleteLocalIP')" />
</fieldset>
<fieldset id="m_GuardarMovimientosdeSeguimientosCRM"><legend>GuardarMovimientosdeSeguimientosCRM</legend>
<label for="GuardarMovimientosdeSeguimientosCRM_id">id</label> <input type="number" id="GuardarMovimientosdeSeguimientosCRM_id" data-parametro="id" data-tipo="entero" value="0" />
<label for="GuardarMovimientosdeSeguimientosCRM_descripcion">descripcion</label> <input type="text" id="GuardarMovimientosdeSeguimientosCRM_descripcion" data-parametro="descripcion" />
<label for="GuardarMovimientosdeSeguimientosCRM_idEstado">idEstado</label> <input type="number" id="GuardarMovimientosdeSeguimientosCRM_idEstado" data-parametro="idEstado" data-tipo="entero" value="0" />
<input type="button" value="GuardarMovimientosdeSeguimientosCRM" onclick="consultarInforme('GuardarMovimientosdeSeguimientosCRM', '#m_GuardarMovimientosdeSeguimientosCRM')" />
</fieldset>
<fieldset id="m_ConsultaMovimientosdeSeguimientosCRM"><legend>ConsultaMovimientosdeSeguimientosCRM</legend>
<label for="ConsultaMovimientosdeSeguimientosCRM_id">id</label> <input type="number" id="ConsultaMovimientosdeSeguimientosCRM_id" data-parametro="id" data-tipo="entero" value="0" />
<input type="button" value="ConsultaMovimientosdeSeguimientosCRM" onclick="consultarInforme('ConsultaMovimientosdeSeguimientosCRM', '#m_ConsultaMovimientosdeSeguimientosCRM')" />
</fieldset>
<fieldset id="m_ConsultarEstadosComerciales"><legend>ConsultarEstadosComerciales</legend>
<input type="button" value="ConsultarEstadosComerciales" onclick="consultarInforme('ConsultarEstadosComerciales', '#m_ConsultarEstadosComerciales')" />
</fieldset>
<fieldset id="m_ConsultarMaestroxTipo"><legend>ConsultarMaestroxTipo</legend>
<label for="ConsultarMaestroxTipo_tipo">tipo</label> <input type="text" id="ConsultarMaestroxTipo_tipo" data-parametro="tipo" />
<label for="ConsultarMaestroxTipo_id">id</label> <input type="number" id="ConsultarMaestroxTipo_id" data-parametro="id" data-tipo="entero" value="0" />
<input type="button" value="ConsultarMaestroxTipo" onclick="consultarInforme('ConsultarMaestroxTipo', '#m_ConsultarMaestroxTipo')" />
</fieldset>
<fieldset id="m_GuardarMestrosxTipo"><legend>GuardarMestrosxTipo</legend>
<label for="GuardarMestrosxTipo_tipo">tipo</label> <input type="text" id="GuardarMestrosxTipo_tipo" data-parametro="tipo" />
<label for="GuardarMestrosxTipo_eDatos_Value">Value</label> <input type="text" id="GuardarMestrosxTipo_eDatos_Value" data-parametro="eDatos.Value" />
<label for="GuardarMestrosxTipo_eDatos_Description">Description</label> <input type="text" id="GuardarMestrosxTipo_eDatos_Description" data-parametro="eDatos.Description" />
<label for="GuardarMestrosxTipo_eDatos_Value1">Value1</label> <input type="text" id="GuardarMestrosxTipo_eDatos_Value1" data-parametro="eDatos.Value1" />
<label for="GuardarMestrosxTipo_id">id</label> <input type="number" id="GuardarMestrosxTipo_id" data-parametro="id" data-tipo="entero" value="0" />
<input type="button" value="GuardarMestrosxTipo" onclick="consultarInforme('GuardarMestrosxTipo', '#m_GuardarMestrosxTipo')" />
</fieldset>
<fieldset id="m_ConsultarMaestroBarrios"><legend>ConsultarMaestroBarrios</legend>
<input type="button" value="ConsultarMaestroBarrios" onclick="consultarInforme('ConsultarMaestroBarrios', '#m_ConsultarMaestroBarrios')" />
</fieldset>
<fieldset id="m_obtenerDatosMaestro"><legend>obtenerDatosMaestro</legend>
<label for="obtenerDatosMaestro_strMaestro">strMaestro</label> <input type="text" id="obtenerDatosMaestro_strMaestro" data-parametro="strMaestro" />
<input type="button" value="obtenerDatosMaestro" onclick="consultarInforme('obtenerDatosMaestro', '#m_obtenerDatosMaestro')" />
</fieldset>
<fieldset id="m_GuardarMestrosBarrios"><legend>GuardarMestrosBarrios</legend>
<label for="GuardarMestrosBarrios_id">id</label> <input type="text" id="GuardarMestrosBarrios_id" data-parametro="id" />
<label for="GuardarMestrosBarrios_codigo">codigo</label> <input type="text" id="GuardarMestrosBarrios_codigo" data-parametro="codigo" />
<label for="GuardarMestrosBarrios_descripcion">descripcion</label> <input type="text" id="GuardarMestrosBarrios_descripcion" data-parametro="descripcion" />
<label for="GuardarMestrosBarrios_codigopostal">codigopostal</label> <input type="text" id="GuardarMestrosBarrios_codigopostal" data-parametro="codigopostal" />
<input type="button" value="GuardarMestrosBarrios" onclick="consultarInforme('GuardarMestrosBarrios', '#m_GuardarMestrosBarrios')" />
</fieldset>
<fieldset id="m_obtenerDatosProveedores"><legend>obtenerDatosProveedores</legend>
<input type="button" value="obtenerDatosProveedores" onclick="consultarInforme('obtenerDatosProveedores', '#m_obtenerDatosProveedores')" />
</fieldset>
<fieldset id="m_administrarProveedores"><legend>administrarProveedores</legend>
<label for="administrarProveedores_dataReq">dataReq</label> <input type="text" id="administrarProveedores_dataReq" data-parametro="dataReq" data-tipo="json" />
<input type="button" value="administrarProveedores" onclick="consultarInforme('administrarProveedores', '#m_administrarProveedores')" />
</fieldset>
<fieldset id="m_obtenerDatosProductosYServicios"><legend>obtenerDatosProductosYServicios</legend>
<input type="button" value="obtenerDatosProductosYServicios" onclick="consultarInforme('obtenerDatosProductosYServicios', '#m_obtenerDatosProductosYServicios')" />
</fieldset>
<fieldset id="m_administrarProductosYServicios"><legend>administrarProductosYServicios</legend>
<label for="administrarProductosYServicios_dataReq">dataReq</label> <input type="text" id="administrarProductosYServicios_dataReq" data-parametro="dataReq" data-tipo="json" />
<input type="button" value="administrarProductosYServicios" onclick="consultarInforme('administrarProductosYServicios', '#m_administrarProductosYServicios')" />
</fieldset>
<fieldset id="m_obtenerDatosMetodosPago"><legend>obtenerDatosMetodosPago</legend>
<input type="button" value="obtenerDatosMetodosPago" onclick="consultarInforme('obtenerDatosMetodosPago', '#m_obtenerDatosMetodosPago')" />
</fieldset>
<fieldset id="m_administrarMetodosPago"><legend>administrarMetodosPago</legend>
<label for="administrarMetodosPago_dataReq">dataReq</label> <input type="text" id="administrarMetodosPago_dataReq" data-parametro="dataReq" data-tipo="json" />
<input type="button" value="administrarMetodosPago" onclick="consultarInforme('administrarMetodosPago', '#m_administrarMetodosPago')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
