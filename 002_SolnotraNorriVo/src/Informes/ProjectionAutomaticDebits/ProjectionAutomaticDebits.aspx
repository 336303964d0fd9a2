<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.ProjectionAutomaticDebits.ProjectionAutomaticDebits" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<div id="filtrosInforme">
<label for="opts_idBranch">idBranch</label> <input type="number" id="opts_idBranch" data-parametro="opts.idBranch" data-tipo="entero" value="0" />
<label for="opts_dateFrom">dateFrom</label> <input type="date" id="opts_dateFrom" data-parametro="opts.dateFrom" />
<label for="opts_dateTo">dateTo</label> <input type="date" id="opts_dateTo" data-parametro="opts.dateTo" />
<label for="opts_isConsolidated">isConsolidated</label> <input type="checkbox" id="opts_isConsolidated" data-parametro="opts.isConsolidated" />
<label for="opts_isComparative">isComparative</label> <input type="checkbox" id="opts_isComparative" data-parametro="opts.isComparative" />
<label for="opts_ProjectionType">ProjectionType</label> <input type="text" id="opts_ProjectionType" data-parametro="opts.ProjectionType" value="" />
<label for="opts_dateFromComparative">dateFromComparative</label> <input type="date" id="opts_dateFromComparative" data-parametro="opts.dateFromComparative" />
<label for="opts_dateToComparative">dateToComparative</label> <input type="date" id="opts_dateToComparative" data-parametro="opts.dateToComparative" />
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('getMainProjectionServer')" />
<input type="button" id="btnGrafico" value="Datos del gráfico" onclick="consultarInforme('getMainProjectionServerGraph')" />
<div id="resultadoInforme"></div>
</asp:Content>
