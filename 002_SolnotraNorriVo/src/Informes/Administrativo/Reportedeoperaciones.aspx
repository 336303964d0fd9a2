<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.Administrativo.Reportedeoperaciones" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<h3>Reporte de operaciones</h3>
<!-- The report names are the ones sp_InformesAdministrativos answers (the page's own script is not in the repository). -->
<div id="base">
<label for="company">Empresa</label> <select id="company" data-parametro="company"><%= ListEmpresa %></select>
<label for="fechaDesde">Desde</label> <input type="date" id="fechaDesde" data-parametro="fechaDesde" />
<label for="fechaHasta">Hasta</label> <input type="date" id="fechaHasta" data-parametro="fechaHasta" />
</div>
<div id="periodos"><label for="nPeriodos">Periodos</label> <input type="number" id="nPeriodos" data-parametro="nPeriodos" data-tipo="entero" value="1" /></div>
<div id="horas">
<label for="horaDesde">Hora desde</label> <input type="text" id="horaDesde" data-parametro="horaDesde" value="" placeholder="HH:mm:ss" />
<label for="horaHasta">Hora hasta</label> <input type="text" id="horaHasta" data-parametro="horaHasta" value="" placeholder="HH:mm:ss" />
</div>
<div id="aBarras"><select id="accionBarras" data-parametro="accionReportName"><option value="Ingresos">Ingresos</option><option value="Compras">Compras</option></select>
<input type="button" value="Ingresos y compras por sucursal" onclick="consultarInforme('infAdministrativosStackedBar', '#base, #periodos, #aBarras')" /></div>
<div id="aLineas"><input type="hidden" data-parametro="accionReportName" value="Visitas" />
<input type="button" value="Visitas por día" onclick="consultarInforme('infAdministrativosLines', '#base, #aLineas')" /></div>
<div id="aBar"><input type="hidden" data-parametro="accionReportName" value="VentasPorSucursal" />
<label for="idsucursal">Sucursal (0: todas)</label> <input type="number" id="idsucursal" data-parametro="idsucursal" data-tipo="entero" value="0" />
<input type="button" value="Ventas por sucursal" onclick="consultarInforme('infAdministrativosBar', '#base, #aBar')" /></div>
<div id="aOcupacion"><input type="hidden" data-parametro="accionReportName" value="Ocupacion" />
<input type="button" value="Ocupación y uso" onclick="consultarInforme('infAdministrativosOcupacionyUso', '#base, #periodos, #horas, #aOcupacion')" /></div>
<div id="aTop"><input type="hidden" data-parametro="accionReportName" value="10MasUsan" />
<input type="button" value="Los 10 que más usan" onclick="consultarInforme('infAdministrativos10MasUsan', '#base, #horas, #aTop')" /></div>
<div id="resultadoInforme"></div>
</asp:Content>
