<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Alimentos" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_GetDropDownInformation"><legend>GetDropDownInformation</legend>
<label for="GetDropDownInformation_ddlName">ddlName</label> <input type="text" id="GetDropDownInformation_ddlName" data-parametro="ddlName" />
<input type="button" value="GetDropDownInformation" onclick="consultarInforme('GetDropDownInformation', '#m_GetDropDownInformation')" />
</fieldset>
<fieldset id="m_getDataFoods"><legend>getDataFoods</legend>
<input type="button" value="getDataFoods" onclick="consultarInforme('getDataFoods', '#m_getDataFoods')" />
</fieldset>
<fieldset id="m_saveFood"><legend>saveFood</legend>
<label for="saveFood_foodId">foodId</label> <input type="text" id="saveFood_foodId" data-parametro="foodId" />
<label for="saveFood_foodDescription">foodDescription</label> <input type="text" id="saveFood_foodDescription" data-parametro="foodDescription" />
<label for="saveFood_foodTypeId">foodTypeId</label> <input type="text" id="saveFood_foodTypeId" data-parametro="foodTypeId" />
<label for="saveFood_imagen">imagen</label> <input type="text" id="saveFood_imagen" data-parametro="imagen" />
<label for="saveFood_state">state</label> <input type="checkbox" id="saveFood_state" data-parametro="state" />
<label for="saveFood_blnActualiza">blnActualiza</label> <input type="checkbox" id="saveFood_blnActualiza" data-parametro="blnActualiza" />
<input type="button" value="saveFood" onclick="consultarInforme('saveFood', '#m_saveFood')" />
</fieldset>
<fieldset id="m_getFoodById"><legend>getFoodById</legend>
<label for="getFoodById_id">id</label> <input type="number" id="getFoodById_id" data-parametro="id" data-tipo="entero" value="0" />
<input type="button" value="getFoodById" onclick="consultarInforme('getFoodById', '#m_getFoodById')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
