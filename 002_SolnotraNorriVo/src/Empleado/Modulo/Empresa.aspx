<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Modulo.Empresa" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_saveNewEnterprise"><legend>Nueva empresa cliente</legend>
<label>NIT <input type="text" data-parametro="enterprise.nit" /></label>
<label>Razón social <input type="text" data-parametro="enterprise.businessName" /></label>
<label>Nombre <input type="text" data-parametro="enterprise.name" /></label>
<label>Dirección <input type="text" data-parametro="enterprise.address" /></label>
<label>Teléfono <input type="text" data-parametro="enterprise.telephone1" /></label>
<input type="hidden" data-parametro="enterprise.imageEnterprise enterprise.technologicalSupplierUser enterprise.technologicalSupplierPassword enterprise.strRegistroMercantil" value="" />
<input type="button" value="Guardar empresa" onclick="consultarInforme('saveNewEnterprise', '#m_saveNewEnterprise')" />
</fieldset>
<fieldset id="m_saveEditEnterprise"><legend>Editar una empresa cliente</legend>
<label>NIT <input type="text" data-parametro="enterprise.nit" /></label>
<label>Razón social <input type="text" data-parametro="enterprise.businessName" /></label>
<label>Nombre <input type="text" data-parametro="enterprise.name" /></label>
<label>Dirección <input type="text" data-parametro="enterprise.address" /></label>
<label>Teléfono <input type="text" data-parametro="enterprise.telephone1" /></label>
<input type="hidden" data-parametro="enterprise.imageEnterprise enterprise.technologicalSupplierUser enterprise.technologicalSupplierPassword enterprise.strRegistroMercantil" value="" />
<input type="button" value="Guardar cambios" onclick="consultarInforme('saveEditEnterprise', '#m_saveEditEnterprise')" />
</fieldset>
<fieldset id="m_WM_ConsultaPrincipal"><legend>Empresas</legend>
<input type="button" value="Listar empresas" onclick="consultarInforme('WM_ConsultaPrincipal', '#m_WM_ConsultaPrincipal')" />
</fieldset>
<fieldset id="m_getDetailEnterprise"><legend>Detalle de una empresa</legend>
<label>NIT <input type="text" data-parametro="nit" /></label>
<input type="button" value="Ver empresa" onclick="consultarInforme('getDetailEnterprise', '#m_getDetailEnterprise')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
