<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.InformeDeDebitosAutomaticos" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<div id="filtrosInforme">
<label for="strNit">strNit</label> <input type="text" id="strNit" data-parametro="strNit" value="0" />
<label for="branchId">branchId</label> <select id="branchId" data-parametro="branchId" data-tipo="entero"><option value="0">Todos</option></select>
<label for="clientId">clientId</label> <input type="text" id="clientId" data-parametro="clientId" value="" />
<label for="fechaInicialDeCreacion">fechaInicialDeCreacion</label> <input type="date" id="fechaInicialDeCreacion" data-parametro="fechaInicialDeCreacion" />
<label for="fechaFinalDeCreacion">fechaFinalDeCreacion</label> <input type="date" id="fechaFinalDeCreacion" data-parametro="fechaFinalDeCreacion" />
<label for="fechaInicialDeCancelacion">fechaInicialDeCancelacion</label> <input type="date" id="fechaInicialDeCancelacion" data-parametro="fechaInicialDeCancelacion" />
<label for="fechaFinalDeCancelacion">fechaFinalDeCancelacion</label> <input type="date" id="fechaFinalDeCancelacion" data-parametro="fechaFinalDeCancelacion" />
<label for="Estado">Estado</label> <input type="text" id="Estado" data-parametro="Estado" value="" />
<label for="MedioDePago">MedioDePago</label> <select id="MedioDePago" data-parametro="MedioDePago"><option value="0">Todos</option></select>
<label for="bitFcreacion">bitFcreacion</label> <input type="checkbox" id="bitFcreacion" data-parametro="bitFcreacion" />
<label for="bitFCancelacion">bitFCancelacion</label> <input type="checkbox" id="bitFCancelacion" data-parametro="bitFCancelacion" />
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('GetInformeDeDebitosAutomaticos', '#filtrosInforme')" />
<div id="resultadoInforme"></div>
<script>
// The form's lists from the page's own web methods.
function lista(metodo, datos, destino, clave, texto) {
    llamarPagina(metodo, datos, function (filas) {
        $.each(filas || [], function (i, o) { $(destino).append($('<option>').val(o[clave]).text(o[texto])); });
    });
}
lista('GetDropDownInformation', {'ddlName': 'BranchOffices'}, '#branchId', 'Value', 'Description');
lista('GetDropDownInformation', {'ddlName': 'MediosDePago'}, '#MedioDePago', 'Value', 'Description');
</script>
</asp:Content>
