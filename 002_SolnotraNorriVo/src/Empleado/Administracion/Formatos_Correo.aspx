<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.FormatosCorreo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_GetListForCor"><legend>GetListForCor</legend>
<input type="button" value="GetListForCor" onclick="consultarInforme('GetListForCor', '#m_GetListForCor')" />
</fieldset>
<fieldset id="m_GetListAllForCor"><legend>GetListAllForCor</legend>
<input type="button" value="GetListAllForCor" onclick="consultarInforme('GetListAllForCor', '#m_GetListAllForCor')" />
</fieldset>
<fieldset id="m_getImagesServer"><legend>getImagesServer</legend>
<input type="button" value="getImagesServer" onclick="consultarInforme('getImagesServer', '#m_getImagesServer')" />
</fieldset>
<fieldset id="m_savePlant"><legend>savePlant</legend>
<label for="savePlant_id">id</label> <input type="number" id="savePlant_id" data-parametro="id" data-tipo="entero" value="0" />
<label for="savePlant_nombrePlantilla">nombrePlantilla</label> <input type="text" id="savePlant_nombrePlantilla" data-parametro="nombrePlantilla" />
<label for="savePlant_html">html</label> <input type="text" id="savePlant_html" data-parametro="html" />
<label for="savePlant_estadoPlantilla">estadoPlantilla</label> <input type="checkbox" id="savePlant_estadoPlantilla" data-parametro="estadoPlantilla" />
<input type="button" value="savePlant" onclick="consultarInforme('savePlant', '#m_savePlant')" />
</fieldset>
<fieldset id="m_selectTagsPlant"><legend>selectTagsPlant</legend>
<label for="selectTagsPlant__id">_id</label> <input type="number" id="selectTagsPlant__id" data-parametro="_id" data-tipo="entero" value="0" />
<input type="button" value="selectTagsPlant" onclick="consultarInforme('selectTagsPlant', '#m_selectTagsPlant')" />
</fieldset>
<fieldset id="m_SaveImage"><legend>SaveImage</legend>
<label for="SaveImage_imageCanvas">imageCanvas</label> <input type="text" id="SaveImage_imageCanvas" data-parametro="imageCanvas" />
<label for="SaveImage_imageName">imageName</label> <input type="text" id="SaveImage_imageName" data-parametro="imageName" />
<input type="button" value="SaveImage" onclick="consultarInforme('SaveImage', '#m_SaveImage')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
