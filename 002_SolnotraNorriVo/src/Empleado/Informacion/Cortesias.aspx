<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informacion.Empleado_Informacion_Cortesias" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server" />
<asp:HiddenField ID="hdEjercicios" runat="server" />
<asp:HiddenField ID="hdidedit" runat="server" />
<script src="/Scripts/informes.js"></script>
<fieldset id="m_cargarCOrtesias"><legend>Cortesías de los últimos tres meses</legend>
<input type="button" value="Listar cortesías" onclick="consultarInforme('cargarCOrtesias', '#m_cargarCOrtesias')" />
</fieldset>
<fieldset id="m_cargarFacturasFecha" data-texto="dato" data-arreglo=""><legend>Cortesías de la sede por fecha de compra</legend>
<label>Desde <input type="date" data-parametro="dato.getFechaDesde" /></label>
<label>Hasta <input type="date" data-parametro="dato.getFechaHasta" /></label>
<label>Cliente (identificación o nombre) <input type="text" data-parametro="dato.gettipo" /></label>
<input type="button" value="Buscar cortesías" onclick="consultarInforme('cargarFacturasFecha', '#m_cargarFacturasFecha')" />
</fieldset>
<fieldset id="m_ConsultadeCongelacionMasivaexistencia"><legend>Congelaciones vigentes</legend>
<label>Sucursal (0: todas) <input type="number" data-parametro="intsucursal" data-tipo="entero" value="0" /></label>
<input type="button" value="Consultar congelaciones vigentes" onclick="consultarInforme('ConsultadeCongelacionMasivaexistencia', '#m_ConsultadeCongelacionMasivaexistencia')" />
</fieldset>
<fieldset id="m_GuardarAccionesCongelacionMasiva" data-texto="dato" data-arreglo=""><legend>Congelar cortesías y abonados de la sede</legend>
<input type="hidden" data-parametro="dato.strTipoAccionUpd" value="CongelacionMasiva" />
<label>Factura <input type="text" data-parametro="dato.plusu_numero_fact" value="0" /></label>
<label>Desde <input type="date" data-parametro="dato.plusu_fecha_inicio" /></label>
<label>Hasta <input type="date" data-parametro="dato.plusu_fecha_vcto" /></label>
<label>Días congelados <input type="text" data-parametro="dato.plusu_dias_congelados" /></label>
<label>Motivo <input type="text" data-parametro="dato.plusu_descripc_anulada" /></label>
<label>Sucursal <input type="text" data-parametro="dato.intsucursal" value="0" /></label>
<input type="button" value="Congelar cortesías y abonados de la sede" onclick="consultarInforme('GuardarAccionesCongelacionMasiva', '#m_GuardarAccionesCongelacionMasiva')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
