<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informes.Empleado_Informes_ClassAttendedReport" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<h3>Asistencia a clases</h3>
<div id="filtrosInforme">
<label for="opts_dateFrom">Desde</label> <input type="date" id="opts_dateFrom" data-parametro="opts.dateFrom" />
<label for="opts_dateTo">Hasta</label> <input type="date" id="opts_dateTo" data-parametro="opts.dateTo" />
<label for="opts_nit">Empresa (0: todas)</label> <input type="text" id="opts_nit" data-parametro="opts.nit" value="0" />
<label for="opts_idbranch">Sucursal (0: todas)</label> <input type="number" id="opts_idbranch" data-parametro="opts.idbranch" data-tipo="entero" value="0" />
<label for="opts_employee">Profesor</label> <select id="opts_employee" data-parametro="opts.employee"><option value="0">Todos</option></select>
<label for="opts_idClass">Clase</label> <select id="opts_idClass" data-parametro="opts.idClass" data-tipo="entero"><option value="0">Todas</option></select>
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('getReportClassAttendedServer')" />
<div id="resultadoInforme"></div>
<script type="text/javascript">
// The trainers and classes of the filters, from the page's web methods getEmployeesServer and getClassesServer.
$(function () {
    $.each([['getEmployeesServer', '#opts_employee'], ['getClassesServer', '#opts_idClass']], function (i, l) {
        $.ajax({ type: 'POST', url: 'ClassAttendedReport.aspx/' + l[0], data: '{}', contentType: 'application/json; charset=utf-8', dataType: 'json' })
            .done(function (r) { $.each(r.d || [], function (j, o) { $(l[1]).append($('<option>').val(o.Value).text(o.Description)); }); });
    });
});
</script>
</asp:Content>
