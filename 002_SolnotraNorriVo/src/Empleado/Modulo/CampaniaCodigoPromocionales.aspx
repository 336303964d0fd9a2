<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Modulo.CampaniaCodigoPromocionales" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_GuardarCodigoCampana"><legend>Nueva campaña de código promocional</legend>
<label>Campaña <input type="text" data-parametro="nombreCampana" /></label>
<label>Código promocional <input type="text" data-parametro="codigoPromocional" /></label>
<label>Términos y condiciones <input type="text" data-parametro="terminosCondiciones" /></label>
<label><input type="checkbox" data-parametro="BitPorcentajeDescuento" checked="checked" /> Descuento en porcentaje</label>
<label>Porcentaje <input type="text" data-parametro="porcentajeDesc" value="0" /></label>
<label><input type="checkbox" data-parametro="BitValorDescuento" /> Descuento en valor</label>
<label>Valor <input type="text" data-parametro="ValorPromocion" value="0" /></label>
<label>Desde <input type="date" data-parametro="txtFechaInicio" /></label>
<label>Hora de inicio <input type="time" data-parametro="HoraInicio" /></label>
<label>Hasta <input type="date" data-parametro="txtFechaFinal" /></label>
<label>Hora final <input type="time" data-parametro="txtHoraFinal" /></label>
<label>Cantidad de usos <input type="text" data-parametro="txtCantidadUso" value="1" /></label>
<label>Planes (códigos separados por comas) <input type="text" data-parametro="ddlPlan" value="1" /></label>
<label><input type="checkbox" data-parametro="BitActivo" checked="checked" /> Activa</label>
<input type="checkbox" data-parametro="BitInactivo" style="display:none" /><input type="checkbox" data-parametro="GuardarActualizar" checked="checked" style="display:none" />
<input type="button" value="Guardar campaña" onclick="consultarInforme('GuardarCodigoCampana', '#m_GuardarCodigoCampana')" />
</fieldset>
<fieldset id="m_CargarReporteCodigosCampanas"><legend>Campañas</legend>
<label>Código promocional <input type="text" data-parametro="codigoPromocional" /></label>
<label>Desde <input type="date" data-parametro="fechaDesde" /></label>
<label>Hasta <input type="date" data-parametro="fechaHasta" /></label>
<input type="button" value="Buscar campañas" onclick="consultarInforme('CargarReporteCodigosCampanas', '#m_CargarReporteCodigosCampanas')" />
</fieldset>
<fieldset id="m_CargarCodigosPromocionalesCampana"><legend>Códigos de las campañas</legend>
<input type="button" value="Códigos de las campañas" onclick="consultarInforme('CargarCodigosPromocionalesCampana', '#m_CargarCodigosPromocionalesCampana')" />
</fieldset>
<fieldset id="m_CargarCodigosPromocionalesFiltro"><legend>Abrir una campaña</legend>
<label for="CargarCodigosPromocionalesFiltro_idCampana">idCampana</label> <input type="text" id="CargarCodigosPromocionalesFiltro_idCampana" data-parametro="idCampana" />
<input type="button" value="Abrir una campaña" onclick="consultarInforme('CargarCodigosPromocionalesFiltro', '#m_CargarCodigosPromocionalesFiltro')" />
</fieldset>
<fieldset id="m_consultarCodigoCreadoCampanas"><legend>¿El código ya está en una campaña?</legend>
<label for="consultarCodigoCreadoCampanas_codigoPromocional">codigoPromocional</label> <input type="text" id="consultarCodigoCreadoCampanas_codigoPromocional" data-parametro="codigoPromocional" />
<label for="consultarCodigoCreadoCampanas_ddlPlan">ddlPlan</label> <input type="text" id="consultarCodigoCreadoCampanas_ddlPlan" data-parametro="ddlPlan" />
<input type="button" value="¿El código ya está en una campaña?" onclick="consultarInforme('consultarCodigoCreadoCampanas', '#m_consultarCodigoCreadoCampanas')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
