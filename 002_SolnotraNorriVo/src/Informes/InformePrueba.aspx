<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.Formularios_InformePrueba" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server" />
<script src="/Scripts/informes.js"></script>
<h3>Informe de usos</h3>
<!-- The report names are the ones sp_Informes and sp_Informes_Det answer (the page's own dropdowns are not in the repository). -->
<div id="comun">
<label for="sucursal">Sucursal (0: todas)</label> <select id="sucursal" data-parametro="sucursal" data-tipo="entero"><option value="0">Todas</option></select>
<label for="fDesde">Desde</label> <input type="date" id="fDesde" data-parametro="fDesde" />
<label for="fHasta">Hasta</label> <input type="date" id="fHasta" data-parametro="fHasta" />
</div>
<div id="horas"><input type="hidden" data-parametro="informes" value="EntradasPorHora" />
<input type="button" value="Entradas por hora" onclick="consultarInforme('consultarDatosInformesGenericoWS', '#comun, #horas')" />
</div>
<div id="sexos"><input type="hidden" data-parametro="informes" value="EdadesPorSexo" />
<input type="button" value="Edades por sexo" onclick="consultarInforme('consultarDatosInformeSexosWS', '#comun, #sexos')" />
</div>
<div id="detalle">
<label for="idComando">Hora (HH:00)</label> <input type="text" id="idComando" data-parametro="idComando" value="07:00" />
<label for="sexo">Sexo</label> <select id="sexo" data-parametro="sexo"><option value="">Todos</option><option>MASCULINO</option><option>FEMENINO</option></select>
<input type="button" value="Personas de la hora" onclick="consultarInforme('cargarInformeDetalleWS', '#comun, #horas, #detalle')" />
</div>
<div id="grafico">
<label for="informes">Gráfico del informe</label> <select id="informes" data-parametro="informes"><option value="EntradasPorHora">Entradas por hora</option><option value="EdadesPorSexo">Edades por sexo</option></select>
<input type="button" value="Generar gráfico" onclick="consultarInforme('GenerarConsultas', '#comun, #grafico')" />
<span id="datosGrafico"><input type="button" value="Ver datos del gráfico" onclick="consultarInforme('informeAsync', '#datosGrafico')" /></span>
</div>
<div id="resultadoInforme"></div>
<script type="text/javascript">
  // The ages by sex come as one item holding the two lists: each shows as its table.
  var mostrarBloque = mostrarInforme;
  mostrarInforme = function (datos) {
    if (datos && datos.length == 1 && datos[0].masculino) { mostrarBloque({ masculino: datos[0].masculino, femenino: datos[0].femenino }); return; }
    mostrarBloque(datos);
  };
</script>
<script>
// The branches, from the page's own web method (each branch's name in key, its code in value).
function lista(metodo, datos, destino, clave, texto) {
    llamarPagina(metodo, datos, function (filas) {
        $.each(filas || [], function (i, o) { $(destino).append($('<option>').val(o[clave]).text(o[texto])); });
    });
}
lista('cargarSucursalesWS', {}, '#sucursal', 'value', 'key');
</script>
</asp:Content>
