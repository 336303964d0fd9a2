<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Admin.master" Inherits="Admin_TechnologicalSupplier" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script><script src="/Scripts/formularios.js"></script>
<h3>Proveedores tecnológicos</h3>
<div id="m_getTechnologicalSupplier">
<p>Gimnasio (código) <input type="text" data-parametro="gymID" data-tipo="entero" /> <input type="button" value="Consultar" onclick="consultarInforme('getTechnologicalSupplier', '#m_getTechnologicalSupplier')" /></p>
</div>
<div id="m_getDataTechnologicalSupplierAdmin">
<p>Gimnasio (código) <input type="text" data-parametro="gymID" data-tipo="entero" /> Proveedor (id) <input type="text" data-parametro="technologicalSupplierID" data-tipo="entero" />
<input type="button" value="Cargar" onclick="cargarFormulario('getDataTechnologicalSupplierAdmin', '#m_getDataTechnologicalSupplierAdmin', '#m_guardarProveedor')" /></p>
</div>
<div id="m_guardarProveedor">
<p>Gimnasio (código) <input type="text" data-parametro="technologicalSupplier.cdgimnasio" data-respuesta="cdgimnasio" data-tipo="entero" /> Id <input type="text" data-parametro="technologicalSupplier.technologicalSupplierID" data-respuesta="technologicalSupplierID" data-tipo="entero" readonly="readonly" /></p>
<p>Nombre <input type="text" data-parametro="technologicalSupplier.name" data-respuesta="name" /> Código <input type="text" data-parametro="technologicalSupplier.code" data-respuesta="code" /> Código único de facturación electrónica <input type="text" data-parametro="technologicalSupplier.Unique_code_name_FE" data-respuesta="Unique_code_name_FE" /></p>
<p>Url del API <input type="text" data-parametro="technologicalSupplier.urlApi" data-respuesta="urlApi" size="60" /> <label><input type="checkbox" data-parametro="technologicalSupplier.test" data-respuesta="test" /> Pruebas</label></p>
<p><label><input type="checkbox" data-parametro="technologicalSupplier.bitGraphic_query" data-respuesta="bitGraphic_query" /> Consulta de la representación gráfica</label>
<label><input type="checkbox" data-parametro="technologicalSupplier.bitGraphic_generation" data-respuesta="bitGraphic_generation" /> Generación de la representación gráfica</label></p>
<p>Url de consulta del PDF <input type="text" data-parametro="technologicalSupplier.UrlConsultaPdfRepresentacionGrafica" data-respuesta="UrlConsultaPdfRepresentacionGrafica" size="60" /> Id del PDF <input type="text" data-parametro="technologicalSupplier.IDPdfRepresentacionGrafica" data-respuesta="IDPdfRepresentacionGrafica" /></p>
<input type="button" value="Guardar nuevo" onclick="consultarInforme('saveTechnologicalSupplierAdmin', '#m_guardarProveedor')" />
<input type="button" value="Guardar cambios" onclick="consultarInforme('saveEditTechnologicalSupplierAdmin', '#m_guardarProveedor')" />
</div>
<div id="resultadoInforme"></div>
</asp:Content>
