<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.NutritionGuide" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_GetDropDownInformation"><legend>GetDropDownInformation</legend>
<label for="GetDropDownInformation_ddlName">ddlName</label> <input type="text" id="GetDropDownInformation_ddlName" data-parametro="ddlName" />
<label for="GetDropDownInformation_foodTypeId">foodTypeId</label> <input type="number" id="GetDropDownInformation_foodTypeId" data-parametro="foodTypeId" data-tipo="entero" value="0" />
<input type="button" value="GetDropDownInformation" onclick="consultarInforme('GetDropDownInformation', '#m_GetDropDownInformation')" />
</fieldset>
<fieldset id="m_getNutritionGuides"><legend>getNutritionGuides</legend>
<input type="button" value="getNutritionGuides" onclick="consultarInforme('getNutritionGuides', '#m_getNutritionGuides')" />
</fieldset>
<fieldset id="m_getNutritionGuideById"><legend>getNutritionGuideById</legend>
<label for="getNutritionGuideById_id">id</label> <input type="text" id="getNutritionGuideById_id" data-parametro="id" />
<input type="button" value="getNutritionGuideById" onclick="consultarInforme('getNutritionGuideById', '#m_getNutritionGuideById')" />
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
<fieldset id="m_saveNutritionalPlan"><legend>saveNutritionalPlan</legend>
<label for="saveNutritionalPlan_data_isNew">isNew</label> <input type="checkbox" id="saveNutritionalPlan_data_isNew" data-parametro="data.isNew" />
<label for="saveNutritionalPlan_data_PK_nutritionGuideId">PK_nutritionGuideId</label> <input type="number" id="saveNutritionalPlan_data_PK_nutritionGuideId" data-parametro="data.PK_nutritionGuideId" data-tipo="entero" value="0" />
<label for="saveNutritionalPlan_data_cdgimnasio">cdgimnasio</label> <input type="number" id="saveNutritionalPlan_data_cdgimnasio" data-parametro="data.cdgimnasio" data-tipo="entero" value="0" />
<label for="saveNutritionalPlan_data_name">name</label> <input type="text" id="saveNutritionalPlan_data_name" data-parametro="data.name" />
<label for="saveNutritionalPlan_data_description">description</label> <input type="text" id="saveNutritionalPlan_data_description" data-parametro="data.description" />
<label for="saveNutritionalPlan_data_FK_nutritionPatientTypeId">FK_nutritionPatientTypeId</label> <input type="number" id="saveNutritionalPlan_data_FK_nutritionPatientTypeId" data-parametro="data.FK_nutritionPatientTypeId" data-tipo="entero" value="0" />
<label for="saveNutritionalPlan_data_nutritionPatienTypeName">nutritionPatienTypeName</label> <input type="text" id="saveNutritionalPlan_data_nutritionPatienTypeName" data-parametro="data.nutritionPatienTypeName" />
<label for="saveNutritionalPlan_data_state">state</label> <input type="checkbox" id="saveNutritionalPlan_data_state" data-parametro="data.state" />
<input type="button" value="saveNutritionalPlan" onclick="consultarInforme('saveNutritionalPlan', '#m_saveNutritionalPlan')" />
</fieldset>
<fieldset id="m_getFoodById"><legend>getFoodById</legend>
<label for="getFoodById_id">id</label> <input type="number" id="getFoodById_id" data-parametro="id" data-tipo="entero" value="0" />
<input type="button" value="getFoodById" onclick="consultarInforme('getFoodById', '#m_getFoodById')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
