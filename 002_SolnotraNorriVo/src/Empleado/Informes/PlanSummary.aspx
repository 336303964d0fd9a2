<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informes.Empleado_Informes_PlanSummary" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<div id="filtrosInforme">
<label for="opts_dateFrom">dateFrom</label> <input type="date" id="opts_dateFrom" data-parametro="opts.dateFrom" />
<label for="opts_dateTo">dateTo</label> <input type="date" id="opts_dateTo" data-parametro="opts.dateTo" />
<label for="opts_planFrom">planFrom</label> <input type="number" id="opts_planFrom" data-parametro="opts.planFrom" data-tipo="entero" value="0" />
<label for="opts_planTo">planTo</label> <input type="number" id="opts_planTo" data-parametro="opts.planTo" data-tipo="entero" value="9999" />
<label for="opts_nit">nit</label> <input type="text" id="opts_nit" data-parametro="opts.nit" value="0" />
<label for="opts_includeUsers">includeUsers</label> <input type="checkbox" id="opts_includeUsers" data-parametro="opts.includeUsers" />
<label for="opts_idBranch">idBranch</label> <input type="number" id="opts_idBranch" data-parametro="opts.idBranch" data-tipo="entero" value="0" />
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('getReportSummaryServer')" />
<div id="resultadoInforme"></div>
</asp:Content>
