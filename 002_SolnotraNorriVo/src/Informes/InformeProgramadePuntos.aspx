<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.InformeProgramadePuntos" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<div id="filtrosInforme">
<label for="branchId">branchId</label> <select id="branchId" data-parametro="branchId"><option value="0">Todas</option></select>
<label for="fechaInicial">fechaInicial</label> <input type="date" id="fechaInicial" data-parametro="fechaInicial" />
<label for="FechaFinal">FechaFinal</label> <input type="date" id="FechaFinal" data-parametro="FechaFinal" />
<label for="ProgramaPuntos">ProgramaPuntos</label> <select id="ProgramaPuntos" data-parametro="ProgramaPuntos"><option value="0">Todos</option></select>
<label for="AcumulaPor">AcumulaPor</label> <input type="text" id="AcumulaPor" data-parametro="AcumulaPor" value="" />
<label for="estado">estado</label> <input type="text" id="estado" data-parametro="estado" value="" />
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('GetProgramaPuntos')" />
<div id="resultadoInforme"></div>
<script>
// The form's lists from the page's own web methods: the gym's branches and its points programs.
function lista(metodo, destino) {
    llamarPagina(metodo, {}, function (filas) {
        $.each(filas || [], function (i, o) { $(destino).append($('<option>').val(o.Value).text(o.Description)); });
    });
}
lista('CargarSucursales', '#branchId');
lista('consultaProgramaDePuntos', '#ProgramaPuntos');
</script>
</asp:Content>
