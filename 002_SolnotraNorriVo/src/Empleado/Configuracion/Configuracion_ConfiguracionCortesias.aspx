<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Configuracion.Empleado_Configuracion_ConfiguracionCortesias" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<script src="/Scripts/informes.js"></script>
<fieldset id="m_CargarPlanes"><legend>CargarPlanes</legend>
<input type="button" value="CargarPlanes" onclick="consultarInforme('CargarPlanes', '#m_CargarPlanes')" />
</fieldset>
<fieldset id="m_CargarConfiguracionActual"><legend>CargarConfiguracionActual</legend>
<input type="button" value="CargarConfiguracionActual" onclick="consultarInforme('CargarConfiguracionActual', '#m_CargarConfiguracionActual')" />
</fieldset>
<fieldset id="m_GuardarConfiguracion"><legend>GuardarConfiguracion</legend>
<label for="GuardarConfiguracion_swGenerarCortesias">swGenerarCortesias</label> <input type="checkbox" id="GuardarConfiguracion_swGenerarCortesias" data-parametro="swGenerarCortesias" />
<label for="GuardarConfiguracion_swGenerarCortesiasFacturaValida">swGenerarCortesiasFacturaValida</label> <input type="checkbox" id="GuardarConfiguracion_swGenerarCortesiasFacturaValida" data-parametro="swGenerarCortesiasFacturaValida" />
<label for="GuardarConfiguracion_ddlPlan">ddlPlan</label> <input type="number" id="GuardarConfiguracion_ddlPlan" data-parametro="ddlPlan" data-tipo="entero" value="0" />
<label for="GuardarConfiguracion_txtNumeroCortesias">txtNumeroCortesias</label> <input type="number" id="GuardarConfiguracion_txtNumeroCortesias" data-parametro="txtNumeroCortesias" data-tipo="entero" value="0" />
<label for="GuardarConfiguracion_txtNumeroInicialCortesias">txtNumeroInicialCortesias</label> <input type="number" id="GuardarConfiguracion_txtNumeroInicialCortesias" data-parametro="txtNumeroInicialCortesias" data-tipo="entero" value="0" />
<input type="button" value="GuardarConfiguracion" onclick="consultarInforme('GuardarConfiguracion', '#m_GuardarConfiguracion')" />
</fieldset>
<fieldset id="m_GuardarConfiguracioGeneralCortesias"><legend>GuardarConfiguracioGeneralCortesias</legend>
<label for="GuardarConfiguracioGeneralCortesias_swGenerarCortesias">swGenerarCortesias</label> <input type="checkbox" id="GuardarConfiguracioGeneralCortesias_swGenerarCortesias" data-parametro="swGenerarCortesias" />
<label for="GuardarConfiguracioGeneralCortesias_swGenerarCortesiasFacturaValida">swGenerarCortesiasFacturaValida</label> <input type="checkbox" id="GuardarConfiguracioGeneralCortesias_swGenerarCortesiasFacturaValida" data-parametro="swGenerarCortesiasFacturaValida" />
<label for="GuardarConfiguracioGeneralCortesias_ddlPlan">ddlPlan</label> <input type="number" id="GuardarConfiguracioGeneralCortesias_ddlPlan" data-parametro="ddlPlan" data-tipo="entero" value="0" />
<label for="GuardarConfiguracioGeneralCortesias_txtNumeroCortesias">txtNumeroCortesias</label> <input type="number" id="GuardarConfiguracioGeneralCortesias_txtNumeroCortesias" data-parametro="txtNumeroCortesias" data-tipo="entero" value="0" />
<label for="GuardarConfiguracioGeneralCortesias_txtNumeroInicialCortesias">txtNumeroInicialCortesias</label> <input type="number" id="GuardarConfiguracioGeneralCortesias_txtNumeroInicialCortesias" data-parametro="txtNumeroInicialCortesias" data-tipo="entero" value="0" />
<label for="GuardarConfiguracioGeneralCortesias_chkNumerodeCortesiasXCliente">chkNumerodeCortesiasXCliente</label> <input type="checkbox" id="GuardarConfiguracioGeneralCortesias_chkNumerodeCortesiasXCliente" data-parametro="chkNumerodeCortesiasXCliente" />
<label for="GuardarConfiguracioGeneralCortesias_txtNumerodeCortesiasXCliente">txtNumerodeCortesiasXCliente</label> <input type="number" id="GuardarConfiguracioGeneralCortesias_txtNumerodeCortesiasXCliente" data-parametro="txtNumerodeCortesiasXCliente" data-tipo="entero" value="0" />
<label for="GuardarConfiguracioGeneralCortesias_chkEvaluarPeriododeCortesias">chkEvaluarPeriododeCortesias</label> <input type="checkbox" id="GuardarConfiguracioGeneralCortesias_chkEvaluarPeriododeCortesias" data-parametro="chkEvaluarPeriododeCortesias" />
<label for="GuardarConfiguracioGeneralCortesias_txtEvaluarPeriododeCortesias">txtEvaluarPeriododeCortesias</label> <input type="number" id="GuardarConfiguracioGeneralCortesias_txtEvaluarPeriododeCortesias" data-parametro="txtEvaluarPeriododeCortesias" data-tipo="entero" value="0" />
<input type="button" value="GuardarConfiguracioGeneralCortesias" onclick="consultarInforme('GuardarConfiguracioGeneralCortesias', '#m_GuardarConfiguracioGeneralCortesias')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
