<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Empleado_Administracion_PresupuestoVendedor" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<script src="/Scripts/informes.js"></script>
<fieldset id="m_cargarVariablesPresupuesto"><legend>cargarVariablesPresupuesto</legend>
<input type="button" value="cargarVariablesPresupuesto" onclick="consultarInforme('cargarVariablesPresupuesto', '#m_cargarVariablesPresupuesto')" />
</fieldset>
<fieldset id="m_cargarPresupuestoAsesor"><legend>cargarPresupuestoAsesor</legend>
<label for="cargarPresupuestoAsesor_identificacion">identificacion</label> <input type="text" id="cargarPresupuestoAsesor_identificacion" data-parametro="identificacion" />
<label for="cargarPresupuestoAsesor_mes">mes</label> <input type="number" id="cargarPresupuestoAsesor_mes" data-parametro="mes" data-tipo="entero" value="0" />
<label for="cargarPresupuestoAsesor_ano">ano</label> <input type="number" id="cargarPresupuestoAsesor_ano" data-parametro="ano" data-tipo="entero" value="0" />
<label for="cargarPresupuestoAsesor_sucursal">sucursal</label> <input type="number" id="cargarPresupuestoAsesor_sucursal" data-parametro="sucursal" data-tipo="entero" value="0" />
<input type="button" value="cargarPresupuestoAsesor" onclick="consultarInforme('cargarPresupuestoAsesor', '#m_cargarPresupuestoAsesor')" />
</fieldset>
<fieldset id="m_guardarPresupuestoAsesor"><legend>guardarPresupuestoAsesor</legend>
<label for="guardarPresupuestoAsesor_encabezado">encabezado</label> <input type="text" id="guardarPresupuestoAsesor_encabezado" data-parametro="encabezado" />
<label for="guardarPresupuestoAsesor_detalle">detalle</label> <input type="text" id="guardarPresupuestoAsesor_detalle" data-parametro="detalle" />
<input type="button" value="guardarPresupuestoAsesor" onclick="consultarInforme('guardarPresupuestoAsesor', '#m_guardarPresupuestoAsesor')" />
</fieldset>
<fieldset id="m_getTipoEmpleado"><legend>getTipoEmpleado</legend>
<input type="button" value="getTipoEmpleado" onclick="consultarInforme('getTipoEmpleado', '#m_getTipoEmpleado')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
