<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Configuracion.Empleado_Configuracion_ConfiguracionModuloMedico" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Configuración del módulo médico</h3>
<script src="/Scripts/informes.js"></script>
<fieldset id="m_getData"><legend>Secciones de la historia clínica de cada especialidad</legend>
<input type="button" value="Consultar la configuración" onclick="consultarInforme('getData', '#m_getData')" />
</fieldset>
<fieldset id="m_saveConfiguration"><legend>Configurar una sección</legend>
<label>Sección (sectionID) <input type="text" data-parametro="configuration[].sectionID" data-tipo="entero" /></label>
<label>Especialidad <select data-parametro="configuration[].moduleID" data-tipo="entero"><option value="1">Médico</option><option value="2">Fisioterapeuta</option><option value="3">Evaluador</option><option value="4">Nutricionista</option></select></label>
<label>Sección padre (rootID, vacío: ninguna) <input type="text" data-parametro="configuration[].rootID" data-tipo="entero" data-nulo="" /></label>
<label>Orden <input type="text" data-parametro="configuration[].order" data-tipo="entero" /></label>
<label>Tipo <input type="text" data-parametro="configuration[].type" data-tipo="entero" /></label>
<label>Activa <input type="checkbox" data-parametro="configuration[].state" checked="checked" /></label>
<label>Obligatoria <input type="checkbox" data-parametro="configuration[].mandatory" /></label>
<input type="button" value="Guardar la configuración" onclick="consultarInforme('saveConfiguration', '#m_saveConfiguration')" />
</fieldset>
<fieldset id="m_seccion"><legend>Dependencias de una sección</legend>
<label>Sección <input type="text" data-parametro="sectionId" data-tipo="entero" /></label>
<input type="button" value="Secciones de las que depende" onclick="consultarInforme('getDependences', '#m_seccion')" />
<input type="button" value="Secciones que dependen de ella" onclick="consultarInforme('getDependents', '#m_seccion')" />
</fieldset>
<fieldset id="m_SavePerformField"><legend>Campo de desempeño</legend>
<label>Nuevo <input type="checkbox" data-parametro="data.isNew" checked="checked" /></label>
<label>Campo (al modificar) <input type="text" data-parametro="data.performFieldId" data-tipo="entero" value="0" /></label>
<label>Nombre <input type="text" data-parametro="data.name" /></label>
<label>Especialidad <select data-parametro="data.speciallyties" data-tipo="json"><option value="[1]">Médico</option><option value="[2]">Fisioterapeuta</option><option value="[3]">Evaluador</option><option value="[4]">Nutricionista</option></select></label>
<label>Especialidad (al modificar) <select data-parametro="data.speciallityId" data-tipo="entero"><option value="1">Médico</option><option value="2">Fisioterapeuta</option><option value="3">Evaluador</option><option value="4">Nutricionista</option></select></label>
<label>Sección <input type="text" data-parametro="data.sectionId" data-tipo="entero" /></label>
<label>Nombre de la sección <input type="text" data-parametro="data.sectionName" /></label>
<label>Subsección <input type="text" data-parametro="data.subSectionId" data-tipo="entero" value="0" /></label>
<label>Nombre de la subsección <input type="text" data-parametro="data.subSectionName" /></label>
<label>Ayuda <input type="text" data-parametro="data.tooltip" /></label>
<label>Activo <input type="checkbox" data-parametro="data.state" checked="checked" /></label>
<label>Obligatorio <input type="checkbox" data-parametro="data.mandatory" /></label>
<label>Texto largo <input type="checkbox" data-parametro="data.textArea" /></label>
<input type="button" value="Guardar campo de desempeño" onclick="consultarInforme('SavePerformField', '#m_SavePerformField')" />
</fieldset>
<fieldset id="m_GetPerformFields"><legend>Campos de desempeño</legend>
<input type="button" value="Consultar campos de desempeño" onclick="consultarInforme('GetPerformFields', '#m_GetPerformFields')" />
</fieldset>
<fieldset id="m_GetPerformFieldById"><legend>Un campo de desempeño</legend>
<label>Campo <input type="text" data-parametro="id" data-tipo="entero" /></label>
<input type="button" value="Consultar campo" onclick="consultarInforme('GetPerformFieldById', '#m_GetPerformFieldById')" />
</fieldset>
<fieldset id="m_GetDropDownInformation"><legend>Listas</legend>
<label>Lista <select data-parametro="ddlName"><option value="Specialities">Especialidades</option><option value="Sections">Secciones</option><option value="SubSections">Subsecciones</option></select></label>
<label>De (especialidad o sección) <input type="text" data-parametro="auxId" data-tipo="entero" value="0" /></label>
<input type="button" value="Consultar lista" onclick="consultarInforme('GetDropDownInformation', '#m_GetDropDownInformation')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
