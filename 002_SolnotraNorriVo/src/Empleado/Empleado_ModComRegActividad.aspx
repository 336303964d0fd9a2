<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Empleado_ModComRegActividad" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_fillMasterDDL"><legend>fillMasterDDL</legend>
<label for="fillMasterDDL_ddlId">ddlId</label> <input type="text" id="fillMasterDDL_ddlId" data-parametro="ddlId" />
<input type="button" value="fillMasterDDL" onclick="consultarInforme('fillMasterDDL', '#m_fillMasterDDL')" />
</fieldset>
<fieldset id="m_filterActivities"><legend>filterActivities</legend>
<label for="filterActivities_dato">dato</label> <input type="text" id="filterActivities_dato" data-parametro="dato" />
<input type="button" value="filterActivities" onclick="consultarInforme('filterActivities', '#m_filterActivities')" />
</fieldset>
<fieldset id="m_cargarHistorial"><legend>cargarHistorial</legend>
<label for="cargarHistorial_Id">Id</label> <input type="text" id="cargarHistorial_Id" data-parametro="Id" />
<input type="button" value="cargarHistorial" onclick="consultarInforme('cargarHistorial', '#m_cargarHistorial')" />
</fieldset>
<fieldset id="m_saveActivities"><legend>saveActivities</legend>
<label for="saveActivities_dato">dato</label> <input type="text" id="saveActivities_dato" data-parametro="dato" />
<input type="button" value="saveActivities" onclick="consultarInforme('saveActivities', '#m_saveActivities')" />
</fieldset>
<fieldset id="m_ValidateSession"><legend>ValidateSession</legend>
<input type="button" value="ValidateSession" onclick="consultarInforme('ValidateSession', '#m_ValidateSession')" />
</fieldset>
<fieldset id="m_selectInfoActivities"><legend>selectInfoActivities</legend>
<input type="button" value="selectInfoActivities" onclick="consultarInforme('selectInfoActivities', '#m_selectInfoActivities')" />
</fieldset>
<fieldset id="m_selectDetailActivities"><legend>selectDetailActivities</legend>
<label for="selectDetailActivities_strIdAct">strIdAct</label> <input type="text" id="selectDetailActivities_strIdAct" data-parametro="strIdAct" />
<input type="button" value="selectDetailActivities" onclick="consultarInforme('selectDetailActivities', '#m_selectDetailActivities')" />
</fieldset>
<fieldset id="m_selectDetailActivitiesByType"><legend>selectDetailActivitiesByType</legend>
<label for="selectDetailActivitiesByType_intidtipov">intidtipov</label> <input type="number" id="selectDetailActivitiesByType_intidtipov" data-parametro="intidtipov" data-tipo="entero" value="0" />
<input type="button" value="selectDetailActivitiesByType" onclick="consultarInforme('selectDetailActivitiesByType', '#m_selectDetailActivitiesByType')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
