<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Seguridad.Profiles" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdSeleccionRadios" runat="server"></asp:HiddenField>
<script src="/Scripts/informes.js"></script>
<fieldset id="m_GetDropDownInformation"><legend>GetDropDownInformation</legend>
<input type="button" value="GetDropDownInformation" onclick="consultarInforme('GetDropDownInformation', '#m_GetDropDownInformation')" />
</fieldset>
<fieldset id="m_GetRollById"><legend>GetRollById</legend>
<label for="GetRollById_id">id</label> <input type="number" id="GetRollById_id" data-parametro="id" data-tipo="entero" value="0" />
<input type="button" value="GetRollById" onclick="consultarInforme('GetRollById', '#m_GetRollById')" />
</fieldset>
<fieldset id="m_GetPermission"><legend>GetPermission</legend>
<input type="button" value="GetPermission" onclick="consultarInforme('GetPermission', '#m_GetPermission')" />
</fieldset>
<fieldset id="m_SaveRoll" data-texto="Roll"><legend>SaveRoll</legend>
<label for="SaveRoll_Roll_id">id</label> <input type="number" id="SaveRoll_Roll_id" data-parametro="Roll.id" data-tipo="entero" value="0" />
<label for="SaveRoll_Roll_name">name</label> <input type="text" id="SaveRoll_Roll_name" data-parametro="Roll.name" />
<label for="SaveRoll_Roll_description">description</label> <input type="text" id="SaveRoll_Roll_description" data-parametro="Roll.description" />
<label for="SaveRoll_Roll_idfof">idfof</label> <input type="text" id="SaveRoll_Roll_idfof" data-parametro="Roll.idfof" />
<label for="SaveRoll_Roll_idnotfor">idnotfor</label> <input type="text" id="SaveRoll_Roll_idnotfor" data-parametro="Roll.idnotfor" />
<input type="button" value="SaveRoll" onclick="consultarInforme('SaveRoll', '#m_SaveRoll')" />
</fieldset>
<fieldset id="m_SavePermissionDetail"><legend>SavePermissionDetail</legend>
<label for="SavePermissionDetail_Permissiondetail">Permissiondetail</label> <input type="text" id="SavePermissionDetail_Permissiondetail" data-parametro="Permissiondetail" data-tipo="json" />
<label for="SavePermissionDetail_idRoll">idRoll</label> <input type="number" id="SavePermissionDetail_idRoll" data-parametro="idRoll" data-tipo="entero" value="0" />
<input type="button" value="SavePermissionDetail" onclick="consultarInforme('SavePermissionDetail', '#m_SavePermissionDetail')" />
</fieldset>
<fieldset id="m_GetPermissionDetailByRoll"><legend>GetPermissionDetailByRoll</legend>
<label for="GetPermissionDetailByRoll_idRoll">idRoll</label> <input type="number" id="GetPermissionDetailByRoll_idRoll" data-parametro="idRoll" data-tipo="entero" value="0" />
<input type="button" value="GetPermissionDetailByRoll" onclick="consultarInforme('GetPermissionDetailByRoll', '#m_GetPermissionDetailByRoll')" />
</fieldset>
<fieldset id="m_cargarFormularios"><legend>cargarFormularios</legend>
<label for="cargarFormularios_idRoll">idRoll</label> <input type="number" id="cargarFormularios_idRoll" data-parametro="idRoll" data-tipo="entero" value="0" />
<input type="button" value="cargarFormularios" onclick="consultarInforme('cargarFormularios', '#m_cargarFormularios')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
