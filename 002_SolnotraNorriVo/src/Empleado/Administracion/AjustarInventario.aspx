<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.AjustarInventario" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_getDataInventoryAdjustment"><legend>getDataInventoryAdjustment</legend>
<label for="getDataInventoryAdjustment_strNumero">strNumero</label> <input type="text" id="getDataInventoryAdjustment_strNumero" data-parametro="strNumero" />
<label for="getDataInventoryAdjustment_strDescripcion">strDescripcion</label> <input type="text" id="getDataInventoryAdjustment_strDescripcion" data-parametro="strDescripcion" />
<label for="getDataInventoryAdjustment_strFechaDesde">strFechaDesde</label> <input type="text" id="getDataInventoryAdjustment_strFechaDesde" data-parametro="strFechaDesde" />
<label for="getDataInventoryAdjustment_strFechaHasta">strFechaHasta</label> <input type="text" id="getDataInventoryAdjustment_strFechaHasta" data-parametro="strFechaHasta" />
<label for="getDataInventoryAdjustment_strCobroAdicional">strCobroAdicional</label> <input type="text" id="getDataInventoryAdjustment_strCobroAdicional" data-parametro="strCobroAdicional" />
<label for="getDataInventoryAdjustment_strEmpleado">strEmpleado</label> <input type="text" id="getDataInventoryAdjustment_strEmpleado" data-parametro="strEmpleado" />
<input type="button" value="getDataInventoryAdjustment" onclick="consultarInforme('getDataInventoryAdjustment', '#m_getDataInventoryAdjustment')" />
</fieldset>
<fieldset id="m_saveInventoryAdjustment"><legend>saveInventoryAdjustment</legend>
<label for="saveInventoryAdjustment_blnActualiza">blnActualiza</label> <input type="checkbox" id="saveInventoryAdjustment_blnActualiza" data-parametro="blnActualiza" />
<label for="saveInventoryAdjustment_strNumero">strNumero</label> <input type="text" id="saveInventoryAdjustment_strNumero" data-parametro="strNumero" />
<label for="saveInventoryAdjustment_strDescripcion">strDescripcion</label> <input type="text" id="saveInventoryAdjustment_strDescripcion" data-parametro="strDescripcion" />
<label for="saveInventoryAdjustment_strFechaAjuste">strFechaAjuste</label> <input type="text" id="saveInventoryAdjustment_strFechaAjuste" data-parametro="strFechaAjuste" />
<label for="saveInventoryAdjustment_strCobroAdicional">strCobroAdicional</label> <input type="text" id="saveInventoryAdjustment_strCobroAdicional" data-parametro="strCobroAdicional" />
<label for="saveInventoryAdjustment_strEmpleado">strEmpleado</label> <input type="text" id="saveInventoryAdjustment_strEmpleado" data-parametro="strEmpleado" />
<label for="saveInventoryAdjustment_intCantidad">intCantidad</label> <input type="number" id="saveInventoryAdjustment_intCantidad" data-parametro="intCantidad" data-tipo="entero" value="0" />
<label for="saveInventoryAdjustment_blnPositivo">blnPositivo</label> <input type="checkbox" id="saveInventoryAdjustment_blnPositivo" data-parametro="blnPositivo" />
<input type="button" value="saveInventoryAdjustment" onclick="consultarInforme('saveInventoryAdjustment', '#m_saveInventoryAdjustment')" />
</fieldset>
<fieldset id="m_getInventoryAdjustmentById"><legend>getInventoryAdjustmentById</legend>
<label for="getInventoryAdjustmentById_id">id</label> <input type="text" id="getInventoryAdjustmentById_id" data-parametro="id" />
<input type="button" value="getInventoryAdjustmentById" onclick="consultarInforme('getInventoryAdjustmentById', '#m_getInventoryAdjustmentById')" />
</fieldset>
<fieldset id="m_GetDropDownInformation"><legend>GetDropDownInformation</legend>
<label for="GetDropDownInformation_ddlName">ddlName</label> <input type="text" id="GetDropDownInformation_ddlName" data-parametro="ddlName" />
<input type="button" value="GetDropDownInformation" onclick="consultarInforme('GetDropDownInformation', '#m_GetDropDownInformation')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
