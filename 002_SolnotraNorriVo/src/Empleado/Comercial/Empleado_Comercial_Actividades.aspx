<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Comercial.Empleado_Comercial_Actividades" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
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
<div id="resultadoInforme"></div>
</asp:Content>
