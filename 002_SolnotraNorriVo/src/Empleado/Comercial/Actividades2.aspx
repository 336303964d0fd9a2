<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Comercial.Actividades2" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_selectHeaderActivities2"><legend>selectHeaderActivities2</legend>
<label for="selectHeaderActivities2_cmbCategoria">cmbCategoria</label> <input type="text" id="selectHeaderActivities2_cmbCategoria" data-parametro="cmbCategoria" />
<label for="selectHeaderActivities2_cmbComercialConActividadesProgramadas">cmbComercialConActividadesProgramadas</label> <input type="text" id="selectHeaderActivities2_cmbComercialConActividadesProgramadas" data-parametro="cmbComercialConActividadesProgramadas" />
<label for="selectHeaderActivities2_cmbTipoActividad">cmbTipoActividad</label> <input type="text" id="selectHeaderActivities2_cmbTipoActividad" data-parametro="cmbTipoActividad" />
<label for="selectHeaderActivities2_txtfechadesde">txtfechadesde</label> <input type="text" id="selectHeaderActivities2_txtfechadesde" data-parametro="txtfechadesde" />
<label for="selectHeaderActivities2_txtfechahasta">txtfechahasta</label> <input type="text" id="selectHeaderActivities2_txtfechahasta" data-parametro="txtfechahasta" />
<input type="button" value="selectHeaderActivities2" onclick="consultarInforme('selectHeaderActivities2', '#m_selectHeaderActivities2')" />
</fieldset>
<fieldset id="m_ConsultarInformeDeMedicion"><legend>ConsultarInformeDeMedicion</legend>
<label for="ConsultarInformeDeMedicion_datos">datos</label> <input type="text" id="ConsultarInformeDeMedicion_datos" data-parametro="datos" />
<input type="button" value="ConsultarInformeDeMedicion" onclick="consultarInforme('ConsultarInformeDeMedicion', '#m_ConsultarInformeDeMedicion')" />
</fieldset>
<fieldset id="m_SimboloMoneda"><legend>SimboloMoneda</legend>
<input type="button" value="SimboloMoneda" onclick="consultarInforme('SimboloMoneda', '#m_SimboloMoneda')" />
</fieldset>
<fieldset id="m_fillMasterDDL"><legend>fillMasterDDL</legend>
<label for="fillMasterDDL_ddlId">ddlId</label> <input type="text" id="fillMasterDDL_ddlId" data-parametro="ddlId" />
<input type="button" value="fillMasterDDL" onclick="consultarInforme('fillMasterDDL', '#m_fillMasterDDL')" />
</fieldset>
<fieldset id="m_filterActivities"><legend>filterActivities</legend>
<label for="filterActivities_idActividad">idActividad</label> <input type="number" id="filterActivities_idActividad" data-parametro="idActividad" data-tipo="entero" value="0" />
<input type="button" value="filterActivities" onclick="consultarInforme('filterActivities', '#m_filterActivities')" />
</fieldset>
<fieldset id="m_cargarHistorial"><legend>cargarHistorial</legend>
<label for="cargarHistorial_Id">Id</label> <input type="text" id="cargarHistorial_Id" data-parametro="Id" />
<input type="button" value="cargarHistorial" onclick="consultarInforme('cargarHistorial', '#m_cargarHistorial')" />
</fieldset>
<fieldset id="m_saveActivities"><legend>saveActivities</legend>
<label for="saveActivities_objSeguimiento_intEstado">intEstado</label> <input type="number" id="saveActivities_objSeguimiento_intEstado" data-parametro="objSeguimiento.intEstado" data-tipo="entero" value="0" />
<label for="saveActivities_objSeguimiento_intIdActividad">intIdActividad</label> <input type="number" id="saveActivities_objSeguimiento_intIdActividad" data-parametro="objSeguimiento.intIdActividad" data-tipo="entero" value="0" />
<label for="saveActivities_objSeguimiento_strResultado">strResultado</label> <input type="text" id="saveActivities_objSeguimiento_strResultado" data-parametro="objSeguimiento.strResultado" />
<label for="saveActivities_objSeguimiento_strPorque">strPorque</label> <input type="text" id="saveActivities_objSeguimiento_strPorque" data-parametro="objSeguimiento.strPorque" />
<label for="saveActivities_objSeguimiento_chkRenueva">chkRenueva</label> <input type="text" id="saveActivities_objSeguimiento_chkRenueva" data-parametro="objSeguimiento.chkRenueva" />
<label for="saveActivities_objSeguimiento_dtmfechaPosp">dtmfechaPosp</label> <input type="text" id="saveActivities_objSeguimiento_dtmfechaPosp" data-parametro="objSeguimiento.dtmfechaPosp" />
<label for="saveActivities_objSeguimiento_dtmHoraPosp">dtmHoraPosp</label> <input type="text" id="saveActivities_objSeguimiento_dtmHoraPosp" data-parametro="objSeguimiento.dtmHoraPosp" />
<label for="saveActivities_objSeguimiento_empIdentifi">empIdentifi</label> <input type="text" id="saveActivities_objSeguimiento_empIdentifi" data-parametro="objSeguimiento.empIdentifi" />
<input type="button" value="saveActivities" onclick="consultarInforme('saveActivities', '#m_saveActivities')" />
</fieldset>
<fieldset id="m_ValidateSession"><legend>ValidateSession</legend>
<input type="button" value="ValidateSession" onclick="consultarInforme('ValidateSession', '#m_ValidateSession')" />
</fieldset>
<fieldset id="m_selectDetailActivities"><legend>selectDetailActivities</legend>
<label for="selectDetailActivities_strIdAct">strIdAct</label> <input type="text" id="selectDetailActivities_strIdAct" data-parametro="strIdAct" />
<input type="button" value="selectDetailActivities" onclick="consultarInforme('selectDetailActivities', '#m_selectDetailActivities')" />
</fieldset>
<fieldset id="m_selectDetailActivitiesByType"><legend>selectDetailActivitiesByType</legend>
<label for="selectDetailActivitiesByType_intidtipov">intidtipov</label> <input type="number" id="selectDetailActivitiesByType_intidtipov" data-parametro="intidtipov" data-tipo="entero" value="0" />
<input type="button" value="selectDetailActivitiesByType" onclick="consultarInforme('selectDetailActivitiesByType', '#m_selectDetailActivitiesByType')" />
</fieldset>
<fieldset id="m_selectHeaderActivities"><legend>selectHeaderActivities</legend>
<input type="button" value="selectHeaderActivities" onclick="consultarInforme('selectHeaderActivities', '#m_selectHeaderActivities')" />
</fieldset>
<fieldset id="m_anularActivitie"><legend>anularActivitie</legend>
<label for="anularActivitie_idAct">idAct</label> <input type="number" id="anularActivitie_idAct" data-parametro="idAct" data-tipo="entero" value="0" />
<input type="button" value="anularActivitie" onclick="consultarInforme('anularActivitie', '#m_anularActivitie')" />
</fieldset>
<fieldset id="m_inProcessAct"><legend>inProcessAct</legend>
<label for="inProcessAct_idAct">idAct</label> <input type="number" id="inProcessAct_idAct" data-parametro="idAct" data-tipo="entero" value="0" />
<input type="button" value="inProcessAct" onclick="consultarInforme('inProcessAct', '#m_inProcessAct')" />
</fieldset>
<fieldset id="m_anularAllActivities"><legend>anularAllActivities</legend>
<label for="anularAllActivities_idAct">idAct</label> <input type="number" id="anularAllActivities_idAct" data-parametro="idAct" data-tipo="entero" value="0" />
<input type="button" value="anularAllActivities" onclick="consultarInforme('anularAllActivities', '#m_anularAllActivities')" />
</fieldset>
<fieldset id="m_ConsultaMovimientosdeSeguimientosCRM"><legend>ConsultaMovimientosdeSeguimientosCRM</legend>
<label for="ConsultaMovimientosdeSeguimientosCRM_id">id</label> <input type="number" id="ConsultaMovimientosdeSeguimientosCRM_id" data-parametro="id" data-tipo="entero" value="0" />
<input type="button" value="ConsultaMovimientosdeSeguimientosCRM" onclick="consultarInforme('ConsultaMovimientosdeSeguimientosCRM', '#m_ConsultaMovimientosdeSeguimientosCRM')" />
</fieldset>
<fieldset id="m_GetDropDownInformation"><legend>GetDropDownInformation</legend>
<label for="GetDropDownInformation_ddlName">ddlName</label> <input type="text" id="GetDropDownInformation_ddlName" data-parametro="ddlName" />
<input type="button" value="GetDropDownInformation" onclick="consultarInforme('GetDropDownInformation', '#m_GetDropDownInformation')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
