<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Empleado_Administracion_CampanaReferidos" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_selectBranchServer"><legend>selectBranchServer</legend>
<input type="button" value="selectBranchServer" onclick="consultarInforme('selectBranchServer', '#m_selectBranchServer')" />
</fieldset>
<fieldset id="m_saveCampaingServer"><legend>saveCampaingServer</legend>
<label for="saveCampaingServer_data_cref_intIdCampaña">cref_intIdCampaña</label> <input type="number" id="saveCampaingServer_data_cref_intIdCampaña" data-parametro="data.cref_intIdCampaña" data-tipo="entero" value="0" />
<label for="saveCampaingServer_data_cref_strDescripcion">cref_strDescripcion</label> <input type="text" id="saveCampaingServer_data_cref_strDescripcion" data-parametro="data.cref_strDescripcion" />
<label for="saveCampaingServer_data_cref_dtmFechaInicio">cref_dtmFechaInicio</label> <input type="date" id="saveCampaingServer_data_cref_dtmFechaInicio" data-parametro="data.cref_dtmFechaInicio" data-tipo="fecha" />
<label for="saveCampaingServer_data_cref_dtmFechaFinal">cref_dtmFechaFinal</label> <input type="date" id="saveCampaingServer_data_cref_dtmFechaFinal" data-parametro="data.cref_dtmFechaFinal" data-tipo="fecha" />
<label for="saveCampaingServer_data_cref_intNumeroDias">cref_intNumeroDias</label> <input type="number" id="saveCampaingServer_data_cref_intNumeroDias" data-parametro="data.cref_intNumeroDias" data-tipo="entero" value="0" />
<label for="saveCampaingServer_data_cref_bitActivo">cref_bitActivo</label> <input type="checkbox" id="saveCampaingServer_data_cref_bitActivo" data-parametro="data.cref_bitActivo" />
<label for="saveCampaingServer_data_cref_intIdSucursal">cref_intIdSucursal</label> <input type="number" id="saveCampaingServer_data_cref_intIdSucursal" data-parametro="data.cref_intIdSucursal" data-tipo="entero" value="0" />
<label for="saveCampaingServer_data_cdgimnasio">cdgimnasio</label> <input type="number" id="saveCampaingServer_data_cdgimnasio" data-parametro="data.cdgimnasio" data-tipo="entero" value="0" />
<label for="saveCampaingServer_type">type</label> <input type="text" id="saveCampaingServer_type" data-parametro="type" />
<input type="button" value="saveCampaingServer" onclick="consultarInforme('saveCampaingServer', '#m_saveCampaingServer')" />
</fieldset>
<fieldset id="m_selectCampaingServer"><legend>selectCampaingServer</legend>
<input type="button" value="selectCampaingServer" onclick="consultarInforme('selectCampaingServer', '#m_selectCampaingServer')" />
</fieldset>
<fieldset id="m_selectCampaingServerByID"><legend>selectCampaingServerByID</legend>
<label for="selectCampaingServerByID_idCampaing">idCampaing</label> <input type="number" id="selectCampaingServerByID_idCampaing" data-parametro="idCampaing" data-tipo="entero" value="0" />
<input type="button" value="selectCampaingServerByID" onclick="consultarInforme('selectCampaingServerByID', '#m_selectCampaingServerByID')" />
</fieldset>
<fieldset id="m_deleteCampaingServerByID"><legend>deleteCampaingServerByID</legend>
<label for="deleteCampaingServerByID_idCampaing">idCampaing</label> <input type="number" id="deleteCampaingServerByID_idCampaing" data-parametro="idCampaing" data-tipo="entero" value="0" />
<input type="button" value="deleteCampaingServerByID" onclick="consultarInforme('deleteCampaingServerByID', '#m_deleteCampaingServerByID')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
