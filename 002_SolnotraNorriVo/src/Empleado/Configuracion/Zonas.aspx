<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Configuracion.Zonas" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_GetZonas"><legend>GetZonas</legend>
<input type="button" value="GetZonas" onclick="consultarInforme('GetZonas', '#m_GetZonas')" />
</fieldset>
<fieldset id="m_GetZonasActivas"><legend>GetZonasActivas</legend>
<input type="button" value="GetZonasActivas" onclick="consultarInforme('GetZonasActivas', '#m_GetZonasActivas')" />
</fieldset>
<fieldset id="m_GetZonasPlanesNuevo"><legend>GetZonasPlanesNuevo</legend>
<label for="GetZonasPlanesNuevo_branchId">branchId</label> <input type="number" id="GetZonasPlanesNuevo_branchId" data-parametro="branchId" data-tipo="entero" value="0" />
<input type="button" value="GetZonasPlanesNuevo" onclick="consultarInforme('GetZonasPlanesNuevo', '#m_GetZonasPlanesNuevo')" />
</fieldset>
<fieldset id="m_GetZonaBusqueda"><legend>GetZonaBusqueda</legend>
<label for="GetZonaBusqueda_Id">Id</label> <input type="number" id="GetZonaBusqueda_Id" data-parametro="Id" data-tipo="entero" value="0" />
<label for="GetZonaBusqueda_branchId">branchId</label> <input type="number" id="GetZonaBusqueda_branchId" data-parametro="branchId" data-tipo="entero" value="0" />
<input type="button" value="GetZonaBusqueda" onclick="consultarInforme('GetZonaBusqueda', '#m_GetZonaBusqueda')" />
</fieldset>
<fieldset id="m_SaveZonas"><legend>SaveZonas</legend>
<label for="SaveZonas_zonas_id">id</label> <input type="number" id="SaveZonas_zonas_id" data-parametro="zonas.id" data-tipo="entero" value="0" />
<label for="SaveZonas_zonas_zonalId">zonalId</label> <input type="text" id="SaveZonas_zonas_zonalId" data-parametro="zonas.zonalId" />
<label for="SaveZonas_zonas_branchId">branchId</label> <input type="number" id="SaveZonas_zonas_branchId" data-parametro="zonas.branchId" data-tipo="entero" value="0" />
<label for="SaveZonas_zonas_idterminal">idterminal</label> <input type="text" id="SaveZonas_zonas_idterminal" data-parametro="zonas.idterminal" />
<label for="SaveZonas_zonas_name">name</label> <input type="text" id="SaveZonas_zonas_name" data-parametro="zonas.name" />
<label for="SaveZonas_zonas_descripcion">descripcion</label> <input type="text" id="SaveZonas_zonas_descripcion" data-parametro="zonas.descripcion" />
<label for="SaveZonas_zonas_state">state</label> <input type="checkbox" id="SaveZonas_zonas_state" data-parametro="zonas.state" />
<label for="SaveZonas_zonas_updateState">updateState</label> <input type="checkbox" id="SaveZonas_zonas_updateState" data-parametro="zonas.updateState" />
<input type="button" value="SaveZonas" onclick="consultarInforme('SaveZonas', '#m_SaveZonas')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
