<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informacion.Empleado_Informacion_Facturacion" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_cargarFacturasFecha" data-texto="dato" data-arreglo=""><legend>Facturas</legend>
<label>Desde <input type="date" data-parametro="dato.getFechaDesde" /></label>
<label>Hasta <input type="date" data-parametro="dato.getFechaHasta" /></label>
<label>Número <input type="text" data-parametro="dato.getnumero_fac" value="0" /></label>
<label>Identificación del cliente <input type="text" data-parametro="dato.getidentificacion" /></label>
<input type="hidden" data-parametro="dato.getcdPlan" value="0" /><input type="hidden" data-parametro="dato.getEmpleado" value="0" />
<input type="hidden" data-parametro="dato.getComercial" value="0" /><input type="hidden" data-parametro="dato.getTipo" value="1" />
<input type="button" value="Buscar facturas" onclick="consultarInforme('cargarFacturasFecha', '#m_cargarFacturasFecha')" />
</fieldset>
<fieldset id="m_cargarFacturas"><legend>Facturas de los últimos tres meses</legend>
<input type="button" value="Consultar facturas" onclick="consultarInforme('cargarFacturas', '#m_cargarFacturas')" />
</fieldset>
<fieldset id="m_GuardarAcciones" data-texto="dato" data-arreglo=""><legend>Anular, congelar o descongelar una factura</legend>
<label>Acción <select data-parametro="dato.strTipoAccionUpd"><option>Anular</option><option>Congelar</option><option>Descongelar</option></select></label>
<label>Número <input type="text" data-parametro="dato.plusu_numero_fact" /></label>
<label>Resolución <input type="text" data-parametro="dato.plusu_fkdia_codigo" /></label>
<label>Desde <input type="text" data-parametro="dato.plusu_fecha_inicio" placeholder="aaaa/mm/dd" /></label>
<label>Hasta <input type="text" data-parametro="dato.plusu_fecha_vcto" placeholder="aaaa/mm/dd" /></label>
<label>Días <input type="text" data-parametro="dato.plusu_dias_congelados" value="0" /></label>
<label>Motivo <input type="text" data-parametro="dato.plusu_descripc_anulada" /></label>
<input type="button" value="Aplicar la acción" onclick="consultarInforme('GuardarAcciones', '#m_GuardarAcciones')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
