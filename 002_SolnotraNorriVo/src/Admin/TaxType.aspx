<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Admin.master" Inherits="Admin_TaxType" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script><script src="/Scripts/formularios.js"></script>
<h3>Tipos de impuesto</h3>
<div id="m_getTaxType">
<p>Gimnasio (código) <input type="text" data-parametro="gymID" data-tipo="entero" /> <input type="button" value="Consultar" onclick="consultarInforme('getTaxType', '#m_getTaxType')" /></p>
</div>
<div id="m_getDataTaxTypeAdmin">
<p>Gimnasio (código) <input type="text" data-parametro="gymID" data-tipo="entero" /> Tipo de impuesto (id) <input type="text" data-parametro="taxTypeID" data-tipo="entero" />
<input type="button" value="Cargar" onclick="cargarFormulario('getDataTaxTypeAdmin', '#m_getDataTaxTypeAdmin', '#m_guardarTaxType')" /></p>
</div>
<div id="m_guardarTaxType">
<p>Gimnasio (código) <input type="text" data-parametro="taxType.cdgimnasio" data-respuesta="cdgimnasio" data-tipo="entero" /> Código <input type="text" data-parametro="taxType.taxTypeID" data-respuesta="taxTypeID" data-tipo="entero" /></p>
<p>Descripción <input type="text" data-parametro="taxType.description" data-respuesta="description" /></p>
<input type="button" value="Guardar nuevo" onclick="consultarInforme('saveTaxTypeAdmin', '#m_guardarTaxType')" />
<input type="button" value="Guardar cambios" onclick="consultarInforme('saveEditTaxTypeAdmin', '#m_guardarTaxType')" />
</div>
<div id="resultadoInforme"></div>
</asp:Content>
