<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Maestros.Empleado_Maestros_Clientes" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdEjercicios" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdidedit" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdLogoBase64" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdLogo2Base64" runat="server"></asp:HiddenField>
<script src="/Scripts/informes.js"></script>
<fieldset id="m_GetDropDownInformationgroup"><legend>GetDropDownInformationgroup</legend>
<label for="GetDropDownInformationgroup_ddlName">ddlName</label> <input type="text" id="GetDropDownInformationgroup_ddlName" data-parametro="ddlName" />
<label for="GetDropDownInformationgroup_idgrupo">idgrupo</label> <input type="number" id="GetDropDownInformationgroup_idgrupo" data-parametro="idgrupo" data-tipo="entero" value="0" />
<input type="button" value="GetDropDownInformationgroup" onclick="consultarInforme('GetDropDownInformationgroup', '#m_GetDropDownInformationgroup')" />
</fieldset>
<fieldset id="m_DeleteFootprint"><legend>DeleteFootprint</legend>
<label for="DeleteFootprint_dato">dato</label> <input type="text" id="DeleteFootprint_dato" data-parametro="dato" />
<input type="button" value="DeleteFootprint" onclick="consultarInforme('DeleteFootprint', '#m_DeleteFootprint')" />
</fieldset>
<fieldset id="m_ConsultarClientes"><legend>ConsultarClientes</legend>
<label for="ConsultarClientes_id">id</label> <input type="text" id="ConsultarClientes_id" data-parametro="id" />
<input type="button" value="ConsultarClientes" onclick="consultarInforme('ConsultarClientes', '#m_ConsultarClientes')" />
</fieldset>
<fieldset id="m_AddFamilyGroup"><legend>AddFamilyGroup</legend>
<label for="AddFamilyGroup_jsonGroup">jsonGroup</label> <input type="text" id="AddFamilyGroup_jsonGroup" data-parametro="jsonGroup" data-tipo="json" />
<label for="AddFamilyGroup_gim_gf_bitControlIngreso">gim_gf_bitControlIngreso</label> <input type="checkbox" id="AddFamilyGroup_gim_gf_bitControlIngreso" data-parametro="gim_gf_bitControlIngreso" />
<label for="AddFamilyGroup_gim_gf_intNumlIngresos">gim_gf_intNumlIngresos</label> <input type="number" id="AddFamilyGroup_gim_gf_intNumlIngresos" data-parametro="gim_gf_intNumlIngresos" data-tipo="entero" value="0" />
<input type="button" value="AddFamilyGroup" onclick="consultarInforme('AddFamilyGroup', '#m_AddFamilyGroup')" />
</fieldset>
<fieldset id="m_GetFamilyGroupByClientId"><legend>GetFamilyGroupByClientId</legend>
<label for="GetFamilyGroupByClientId_id">id</label> <input type="text" id="GetFamilyGroupByClientId_id" data-parametro="id" />
<input type="button" value="GetFamilyGroupByClientId" onclick="consultarInforme('GetFamilyGroupByClientId', '#m_GetFamilyGroupByClientId')" />
</fieldset>
<fieldset id="m_selectClientConfiguration"><legend>selectClientConfiguration</legend>
<input type="button" value="selectClientConfiguration" onclick="consultarInforme('selectClientConfiguration', '#m_selectClientConfiguration')" />
</fieldset>
<fieldset id="m_ClienteEspecial"><legend>ClienteEspecial</legend>
<label for="ClienteEspecial_UpdateVld">UpdateVld</label> <input type="checkbox" id="ClienteEspecial_UpdateVld" data-parametro="UpdateVld" />
<label for="ClienteEspecial_cc">cc</label> <input type="text" id="ClienteEspecial_cc" data-parametro="cc" />
<input type="button" value="ClienteEspecial" onclick="consultarInforme('ClienteEspecial', '#m_ClienteEspecial')" />
</fieldset>
<fieldset id="m_ValidateTermPlanClientRetired"><legend>ValidateTermPlanClientRetired</legend>
<label for="ValidateTermPlanClientRetired_clientId">clientId</label> <input type="text" id="ValidateTermPlanClientRetired_clientId" data-parametro="clientId" />
<input type="button" value="ValidateTermPlanClientRetired" onclick="consultarInforme('ValidateTermPlanClientRetired', '#m_ValidateTermPlanClientRetired')" />
</fieldset>
<fieldset id="m_RetireClient"><legend>RetireClient</legend>
<label for="RetireClient_clientId">clientId</label> <input type="text" id="RetireClient_clientId" data-parametro="clientId" />
<input type="button" value="RetireClient" onclick="consultarInforme('RetireClient', '#m_RetireClient')" />
</fieldset>
<fieldset id="m_ConsultaClienteCambio"><legend>ConsultaClienteCambio</legend>
<label for="ConsultaClienteCambio_identificacion">identificacion</label> <input type="text" id="ConsultaClienteCambio_identificacion" data-parametro="identificacion" />
<input type="button" value="ConsultaClienteCambio" onclick="consultarInforme('ConsultaClienteCambio', '#m_ConsultaClienteCambio')" />
</fieldset>
<fieldset id="m_GuardarCambiodeId"><legend>GuardarCambiodeId</legend>
<label for="GuardarCambiodeId_identificacionActual">identificacionActual</label> <input type="text" id="GuardarCambiodeId_identificacionActual" data-parametro="identificacionActual" />
<label for="GuardarCambiodeId_identificacionNueva">identificacionNueva</label> <input type="text" id="GuardarCambiodeId_identificacionNueva" data-parametro="identificacionNueva" />
<input type="button" value="GuardarCambiodeId" onclick="consultarInforme('GuardarCambiodeId', '#m_GuardarCambiodeId')" />
</fieldset>
<fieldset id="m_ValidarCedula"><legend>ValidarCedula</legend>
<label for="ValidarCedula_UpdateVld">UpdateVld</label> <input type="checkbox" id="ValidarCedula_UpdateVld" data-parametro="UpdateVld" />
<label for="ValidarCedula_cc">cc</label> <input type="text" id="ValidarCedula_cc" data-parametro="cc" />
<input type="button" value="ValidarCedula" onclick="consultarInforme('ValidarCedula', '#m_ValidarCedula')" />
</fieldset>
<fieldset id="m_GuardarConsecutivo"><legend>GuardarConsecutivo</legend>
<label for="GuardarConsecutivo_IdCliente">IdCliente</label> <input type="text" id="GuardarConsecutivo_IdCliente" data-parametro="IdCliente" />
<input type="button" value="GuardarConsecutivo" onclick="consultarInforme('GuardarConsecutivo', '#m_GuardarConsecutivo')" />
</fieldset>
<fieldset id="m_consultarPlanCliente"><legend>consultarPlanCliente</legend>
<label for="consultarPlanCliente_cedula">cedula</label> <input type="text" id="consultarPlanCliente_cedula" data-parametro="cedula" />
<input type="button" value="consultarPlanCliente" onclick="consultarInforme('consultarPlanCliente', '#m_consultarPlanCliente')" />
</fieldset>
<fieldset id="m_consultarIdCliente"><legend>consultarIdCliente</legend>
<label for="consultarIdCliente_IdCliente">IdCliente</label> <input type="text" id="consultarIdCliente_IdCliente" data-parametro="IdCliente" />
<input type="button" value="consultarIdCliente" onclick="consultarInforme('consultarIdCliente', '#m_consultarIdCliente')" />
</fieldset>
<fieldset id="m_Consecutivo"><legend>Consecutivo</legend>
<input type="button" value="Consecutivo" onclick="consultarInforme('Consecutivo', '#m_Consecutivo')" />
</fieldset>
<fieldset id="m_actualizarSesionCliente"><legend>actualizarSesionCliente</legend>
<label for="actualizarSesionCliente_cliente">cliente</label> <input type="text" id="actualizarSesionCliente_cliente" data-parametro="cliente" />
<input type="button" value="actualizarSesionCliente" onclick="consultarInforme('actualizarSesionCliente', '#m_actualizarSesionCliente')" />
</fieldset>
<fieldset id="m_GetDropDownInformation"><legend>GetDropDownInformation</legend>
<label for="GetDropDownInformation_ddlName">ddlName</label> <input type="text" id="GetDropDownInformation_ddlName" data-parametro="ddlName" />
<input type="button" value="GetDropDownInformation" onclick="consultarInforme('GetDropDownInformation', '#m_GetDropDownInformation')" />
</fieldset>
<fieldset id="m_GetDropDownInformationString"><legend>GetDropDownInformationString</legend>
<label for="GetDropDownInformationString_ddlName">ddlName</label> <input type="text" id="GetDropDownInformationString_ddlName" data-parametro="ddlName" />
<input type="button" value="GetDropDownInformationString" onclick="consultarInforme('GetDropDownInformationString', '#m_GetDropDownInformationString')" />
</fieldset>
<fieldset id="m_EliminarMaestro"><legend>EliminarMaestro</legend>
<label for="EliminarMaestro_dato">dato</label> <input type="text" id="EliminarMaestro_dato" data-parametro="dato" />
<input type="button" value="EliminarMaestro" onclick="consultarInforme('EliminarMaestro', '#m_EliminarMaestro')" />
</fieldset>
<fieldset id="m_HabilitarMaestro"><legend>HabilitarMaestro</legend>
<label for="HabilitarMaestro_dato">dato</label> <input type="text" id="HabilitarMaestro_dato" data-parametro="dato" />
<input type="button" value="HabilitarMaestro" onclick="consultarInforme('HabilitarMaestro', '#m_HabilitarMaestro')" />
</fieldset>
<fieldset id="m_InHabilitarMaestro"><legend>InHabilitarMaestro</legend>
<label for="InHabilitarMaestro_dato">dato</label> <input type="text" id="InHabilitarMaestro_dato" data-parametro="dato" />
<input type="button" value="InHabilitarMaestro" onclick="consultarInforme('InHabilitarMaestro', '#m_InHabilitarMaestro')" />
</fieldset>
<fieldset id="m_GetlistHowdidyouKnow"><legend>GetlistHowdidyouKnow</legend>
<label for="GetlistHowdidyouKnow_cdgimnasio">cdgimnasio</label> <input type="number" id="GetlistHowdidyouKnow_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="GetlistHowdidyouKnow" onclick="consultarInforme('GetlistHowdidyouKnow', '#m_GetlistHowdidyouKnow')" />
</fieldset>
<fieldset id="m_GetlistEPS"><legend>GetlistEPS</legend>
<label for="GetlistEPS_cdgimnasio">cdgimnasio</label> <input type="number" id="GetlistEPS_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="GetlistEPS" onclick="consultarInforme('GetlistEPS', '#m_GetlistEPS')" />
</fieldset>
<fieldset id="m_GetlistConpanies"><legend>GetlistConpanies</legend>
<label for="GetlistConpanies_cdgimnasio">cdgimnasio</label> <input type="number" id="GetlistConpanies_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="GetlistConpanies" onclick="consultarInforme('GetlistConpanies', '#m_GetlistConpanies')" />
</fieldset>
<fieldset id="m_GetlistHobbie"><legend>GetlistHobbie</legend>
<label for="GetlistHobbie_cdgimnasio">cdgimnasio</label> <input type="number" id="GetlistHobbie_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="GetlistHobbie" onclick="consultarInforme('GetlistHobbie', '#m_GetlistHobbie')" />
</fieldset>
<fieldset id="m_GetlistTransportWays"><legend>GetlistTransportWays</legend>
<label for="GetlistTransportWays_cdgimnasio">cdgimnasio</label> <input type="number" id="GetlistTransportWays_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="GetlistTransportWays" onclick="consultarInforme('GetlistTransportWays', '#m_GetlistTransportWays')" />
</fieldset>
<fieldset id="m_GetlistEstratos"><legend>GetlistEstratos</legend>
<label for="GetlistEstratos_cdgimnasio">cdgimnasio</label> <input type="number" id="GetlistEstratos_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="GetlistEstratos" onclick="consultarInforme('GetlistEstratos', '#m_GetlistEstratos')" />
</fieldset>
<fieldset id="m_GetlistProgram"><legend>GetlistProgram</legend>
<label for="GetlistProgram_cdgimnasio">cdgimnasio</label> <input type="number" id="GetlistProgram_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="GetlistProgram" onclick="consultarInforme('GetlistProgram', '#m_GetlistProgram')" />
</fieldset>
<fieldset id="m_GetlistDocumentType"><legend>GetlistDocumentType</legend>
<label for="GetlistDocumentType_cdgimnasio">cdgimnasio</label> <input type="number" id="GetlistDocumentType_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="GetlistDocumentType" onclick="consultarInforme('GetlistDocumentType', '#m_GetlistDocumentType')" />
</fieldset>
<fieldset id="m_GetlistPlan"><legend>GetlistPlan</legend>
<label for="GetlistPlan_cdgimnasio">cdgimnasio</label> <input type="number" id="GetlistPlan_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="GetlistPlan" onclick="consultarInforme('GetlistPlan', '#m_GetlistPlan')" />
</fieldset>
<fieldset id="m_GetlistBranchOffices"><legend>GetlistBranchOffices</legend>
<label for="GetlistBranchOffices_cdgimnasio">cdgimnasio</label> <input type="number" id="GetlistBranchOffices_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="GetlistBranchOffices" onclick="consultarInforme('GetlistBranchOffices', '#m_GetlistBranchOffices')" />
</fieldset>
<fieldset id="m_GetlistNeighbourhood"><legend>GetlistNeighbourhood</legend>
<label for="GetlistNeighbourhood_cdgimnasio">cdgimnasio</label> <input type="number" id="GetlistNeighbourhood_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="GetlistNeighbourhood" onclick="consultarInforme('GetlistNeighbourhood', '#m_GetlistNeighbourhood')" />
</fieldset>
<fieldset id="m_GetlistMachine"><legend>GetlistMachine</legend>
<label for="GetlistMachine_cdgimnasio">cdgimnasio</label> <input type="number" id="GetlistMachine_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="GetlistMachine" onclick="consultarInforme('GetlistMachine', '#m_GetlistMachine')" />
</fieldset>
<fieldset id="m_GetlistDeposit"><legend>GetlistDeposit</legend>
<label for="GetlistDeposit_cdgimnasio">cdgimnasio</label> <input type="number" id="GetlistDeposit_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="GetlistDeposit" onclick="consultarInforme('GetlistDeposit', '#m_GetlistDeposit')" />
</fieldset>
<fieldset id="m_GetlistPais"><legend>GetlistPais</legend>
<label for="GetlistPais_cdgimnasio">cdgimnasio</label> <input type="number" id="GetlistPais_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="GetlistPais" onclick="consultarInforme('GetlistPais', '#m_GetlistPais')" />
</fieldset>
<fieldset id="m_GetlistSeller"><legend>GetlistSeller</legend>
<label for="GetlistSeller_cdgimnasio">cdgimnasio</label> <input type="number" id="GetlistSeller_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="GetlistSeller" onclick="consultarInforme('GetlistSeller', '#m_GetlistSeller')" />
</fieldset>
<fieldset id="m_ActivarMaestro"><legend>ActivarMaestro</legend>
<label for="ActivarMaestro_idMaestro">idMaestro</label> <input type="text" id="ActivarMaestro_idMaestro" data-parametro="idMaestro" />
<label for="ActivarMaestro_cdgimnasio">cdgimnasio</label> <input type="number" id="ActivarMaestro_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="ActivarMaestro" onclick="consultarInforme('ActivarMaestro', '#m_ActivarMaestro')" />
</fieldset>
<fieldset id="m_InActivarMaestro"><legend>InActivarMaestro</legend>
<label for="InActivarMaestro_idMaestro">idMaestro</label> <input type="text" id="InActivarMaestro_idMaestro" data-parametro="idMaestro" />
<label for="InActivarMaestro_cdgimnasio">cdgimnasio</label> <input type="number" id="InActivarMaestro_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="InActivarMaestro" onclick="consultarInforme('InActivarMaestro', '#m_InActivarMaestro')" />
</fieldset>
<fieldset id="m_eliminarMaestro"><legend>eliminarMaestro</legend>
<label for="eliminarMaestro_idMaestro">idMaestro</label> <input type="text" id="eliminarMaestro_idMaestro" data-parametro="idMaestro" />
<label for="eliminarMaestro_cdgimnasio">cdgimnasio</label> <input type="number" id="eliminarMaestro_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="eliminarMaestro" onclick="consultarInforme('eliminarMaestro', '#m_eliminarMaestro')" />
</fieldset>
<fieldset id="m_deleteFootPrint"><legend>deleteFootPrint</legend>
<label for="deleteFootPrint_id">id</label> <input type="number" id="deleteFootPrint_id" data-parametro="id" data-tipo="entero" value="0" />
<input type="button" value="deleteFootPrint" onclick="consultarInforme('deleteFootPrint', '#m_deleteFootPrint')" />
</fieldset>
<fieldset id="m_listCliente"><legend>listCliente</legend>
<label for="listCliente_cdgimnasio">cdgimnasio</label> <input type="number" id="listCliente_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<label for="listCliente_idsucursal">idsucursal</label> <input type="number" id="listCliente_idsucursal" data-parametro="idsucursal" data-tipo="entero" value="0" />
<label for="listCliente_tipo">tipo</label> <input type="number" id="listCliente_tipo" data-parametro="tipo" data-tipo="entero" value="0" />
<label for="listCliente_busqueda">busqueda</label> <input type="text" id="listCliente_busqueda" data-parametro="busqueda" />
<input type="button" value="listCliente" onclick="consultarInforme('listCliente', '#m_listCliente')" />
</fieldset>
<fieldset id="m_consultarIdClienteAlfanumerico"><legend>consultarIdClienteAlfanumerico</legend>
<input type="button" value="consultarIdClienteAlfanumerico" onclick="consultarInforme('consultarIdClienteAlfanumerico', '#m_consultarIdClienteAlfanumerico')" />
</fieldset>
<fieldset id="m_cargarClientes"><legend>cargarClientes</legend>
<label for="cargarClientes_tipo">tipo</label> <input type="number" id="cargarClientes_tipo" data-parametro="tipo" data-tipo="entero" value="0" />
<label for="cargarClientes_busqueda">busqueda</label> <input type="text" id="cargarClientes_busqueda" data-parametro="busqueda" />
<input type="button" value="cargarClientes" onclick="consultarInforme('cargarClientes', '#m_cargarClientes')" />
</fieldset>
<fieldset id="m_cargarEditarClientes"><legend>cargarEditarClientes</legend>
<label for="cargarEditarClientes_id">id</label> <input type="text" id="cargarEditarClientes_id" data-parametro="id" />
<input type="button" value="cargarEditarClientes" onclick="consultarInforme('cargarEditarClientes', '#m_cargarEditarClientes')" />
</fieldset>
<fieldset id="m_getReferName"><legend>getReferName</legend>
<label for="getReferName_id">id</label> <input type="text" id="getReferName_id" data-parametro="id" />
<input type="button" value="getReferName" onclick="consultarInforme('getReferName', '#m_getReferName')" />
</fieldset>
<fieldset id="m_getDepartamentos"><legend>getDepartamentos</legend>
<label for="getDepartamentos_idPais">idPais</label> <input type="number" id="getDepartamentos_idPais" data-parametro="idPais" data-tipo="entero" value="0" />
<input type="button" value="getDepartamentos" onclick="consultarInforme('getDepartamentos', '#m_getDepartamentos')" />
</fieldset>
<fieldset id="m_getCiudad"><legend>getCiudad</legend>
<label for="getCiudad_idDepartamento">idDepartamento</label> <input type="number" id="getCiudad_idDepartamento" data-parametro="idDepartamento" data-tipo="entero" value="0" />
<input type="button" value="getCiudad" onclick="consultarInforme('getCiudad', '#m_getCiudad')" />
</fieldset>
<fieldset id="m_cargarInfoPaciente"><legend>cargarInfoPaciente</legend>
<label for="cargarInfoPaciente_id">id</label> <input type="text" id="cargarInfoPaciente_id" data-parametro="id" />
<input type="button" value="cargarInfoPaciente" onclick="consultarInforme('cargarInfoPaciente', '#m_cargarInfoPaciente')" />
</fieldset>
<fieldset id="m_convertImage"><legend>convertImage</legend>
<label for="convertImage_id">id</label> <input type="text" id="convertImage_id" data-parametro="id" />
<input type="button" value="convertImage" onclick="consultarInforme('convertImage', '#m_convertImage')" />
</fieldset>
<fieldset id="m_convertImage2"><legend>convertImage2</legend>
<label for="convertImage2_id">id</label> <input type="text" id="convertImage2_id" data-parametro="id" />
<input type="button" value="convertImage2" onclick="consultarInforme('convertImage2', '#m_convertImage2')" />
</fieldset>
<fieldset id="m_convertImage3"><legend>convertImage3</legend>
<label for="convertImage3_id">id</label> <input type="text" id="convertImage3_id" data-parametro="id" />
<input type="button" value="convertImage3" onclick="consultarInforme('convertImage3', '#m_convertImage3')" />
</fieldset>
<fieldset id="m_GetPermissionByIdemtification"><legend>GetPermissionByIdemtification</legend>
<label for="GetPermissionByIdemtification_id">id</label> <input type="number" id="GetPermissionByIdemtification_id" data-parametro="id" data-tipo="entero" value="0" />
<input type="button" value="GetPermissionByIdemtification" onclick="consultarInforme('GetPermissionByIdemtification', '#m_GetPermissionByIdemtification')" />
</fieldset>
<fieldset id="m_GetUserIdFromSession"><legend>GetUserIdFromSession</legend>
<input type="button" value="GetUserIdFromSession" onclick="consultarInforme('GetUserIdFromSession', '#m_GetUserIdFromSession')" />
</fieldset>
<fieldset id="m_loadTextField"><legend>loadTextField</legend>
<input type="button" value="loadTextField" onclick="consultarInforme('loadTextField', '#m_loadTextField')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
