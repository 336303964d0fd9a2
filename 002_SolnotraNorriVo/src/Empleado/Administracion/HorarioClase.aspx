<%@ Page Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Empleado.Administracion.Empleado_HorarioClase" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title><script src="/javascript/jquery/jquery.min.js"></script><script src="/Scripts/mensajes.js"></script></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager>
<asp:Label ID="lbl_NombreClase" runat="server"></asp:Label>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:ImageButton ID="imgbtn_Atras" runat="server" OnClick="imgbtn_Atras_Click"></asp:ImageButton>
Hora inicial <asp:TextBox ID="txtHoraInicial" runat="server"></asp:TextBox>
Hora final <asp:TextBox ID="txtHoraFinal" runat="server"></asp:TextBox>
Vigencia desde <asp:TextBox ID="txtVigenciaInicial" runat="server"></asp:TextBox>
hasta <asp:TextBox ID="txtVigenciaFinal" runat="server"></asp:TextBox>
<asp:CheckBox ID="chkLunes" runat="server" Text="Lunes"></asp:CheckBox>
<asp:CheckBox ID="chkMartes" runat="server" Text="Martes"></asp:CheckBox>
<asp:CheckBox ID="chkMiercoles" runat="server" Text="Miércoles"></asp:CheckBox>
<asp:CheckBox ID="chkJueves" runat="server" Text="Jueves"></asp:CheckBox>
<asp:CheckBox ID="chkViernes" runat="server" Text="Viernes"></asp:CheckBox>
<asp:CheckBox ID="chkSabado" runat="server" Text="Sábado"></asp:CheckBox>
<asp:CheckBox ID="chkDomingo" runat="server" Text="Domingo"></asp:CheckBox>
<asp:CheckBox ID="chkFestivos" runat="server" Text="Festivos"></asp:CheckBox>
<asp:DropDownList ID="txtProfesorLunes" runat="server"></asp:DropDownList>
<asp:DropDownList ID="txtProfesorMartes" runat="server"></asp:DropDownList>
<asp:DropDownList ID="txtProfesorMiercoles" runat="server"></asp:DropDownList>
<asp:DropDownList ID="txtProfesorJueves" runat="server"></asp:DropDownList>
<asp:DropDownList ID="txtProfesorViernes" runat="server"></asp:DropDownList>
<asp:DropDownList ID="txtProfesorSabado" runat="server"></asp:DropDownList>
<asp:DropDownList ID="txtProfesorDomingo" runat="server"></asp:DropDownList>
<asp:DropDownList ID="txtProfesorFestivos" runat="server"></asp:DropDownList>
<button type="button" id="btnGuardarHorario" onclick="guardarHorario()">Guardar horario</button>
<div id="listaHorarios"></div>
<h4>Reemplazo del profesor <span id="horarioReemplazo"></span></h4>
Hora inicial <asp:TextBox ID="txtHoraIniReemplazo" runat="server"></asp:TextBox>
Hora final <asp:TextBox ID="txtHoraFinReemplazo" runat="server"></asp:TextBox>
Desde <asp:TextBox ID="txtFechaVigRemmplazo" runat="server"></asp:TextBox>
hasta <asp:TextBox ID="txtFechaFinRemmplazo" runat="server"></asp:TextBox>
<asp:CheckBox ID="chkLunesReemplazo" runat="server"></asp:CheckBox>
<asp:CheckBox ID="chkMartesReemplazo" runat="server"></asp:CheckBox>
<asp:CheckBox ID="chkMiercolesReemplazo" runat="server"></asp:CheckBox>
<asp:CheckBox ID="chkJuevesReemplazo" runat="server"></asp:CheckBox>
<asp:CheckBox ID="chkViernesReemplazo" runat="server"></asp:CheckBox>
<asp:CheckBox ID="chkSabadoReemplazo" runat="server"></asp:CheckBox>
<asp:CheckBox ID="chkDomingoReemplazo" runat="server"></asp:CheckBox>
<asp:CheckBox ID="chkFestivoReemplazo" runat="server"></asp:CheckBox>
Profesor <asp:DropDownList ID="dllProfecionalReemplazo" runat="server"></asp:DropDownList>
<button type="button" id="btnGuardarReemplazo" onclick="guardarReemplazo()">Guardar reemplazo</button>
<div id="listaReemplazos"></div>
</form>
<script>
// The timetable of the class as the page's web methods take and give it: GuardarHorario gets the checked days (the
// day names, capitalised as the members' calendar reads them and the bookings compare them), each day's teacher, the hours repeated for each day and the dates of the span;
// cargarInforme lists the class's timetable.
var dias = [['Lunes'], ['Martes'], ['Miercoles'], ['Jueves'], ['Viernes'], ['Sabado'], ['Domingo'], ['Festivos']];
function metodo(nombre, datos) {
    return $.ajax({ type: 'POST', url: 'HorarioClase.aspx/' + nombre, data: JSON.stringify(datos), contentType: 'application/json; charset=utf-8', dataType: 'json' });
}
function guardarHorario() {
    var chek = [], profesores = [], inicio = [], fin = [], ids = [];
    $.each(dias, function (i, d) {
        var chk = $('[id$="chk' + d[0] + '"]');
        if (chk.is(':checked')) {
            chek.push($('label[for="' + chk.attr('id') + '"]').text());
            profesores.push($('[id$="txtProfesor' + d[0] + '"]').val());
            inicio.push($('[id$="txtHoraInicial"]').val()); fin.push($('[id$="txtHoraFinal"]').val());
            ids.push(editando[$('label[for="' + chk.attr('id') + '"]').text()] || '');
        }
    });
    var idsEditados = $.grep(ids, function (id) { return id != ''; }).length ? ids.join(',') : '';
    var dato = [{ getfechainicio: $('[id$="txtVigenciaInicial"]').val(), getfechafin: $('[id$="txtVigenciaFinal"]').val(), gethorainicio: inicio.join(','),
        gethorafin: fin.join(','), getchek: chek.join(','), getprofesores: profesores.join(','), getcdHorario: idsEditados }];
    metodo('GuardarHorario', { dato: JSON.stringify(dato) }).done(function () { editando = {}; cargarHorarios(); }).fail(function (x) {
        var m = (x.responseJSON && x.responseJSON.Message) || x.statusText; if (window.abrirError) abrirError(m); else alert(m);
    });
}
function cargarHorarios() {
    metodo('cargarInforme', { cdclase: <%= Convert.ToInt32(Request.QueryString["cdclase"]) %> }).done(function (r) {
        var filas = $.map(r.d || [], function (h) {
            return '<tr><td>' + h.dia + '</td><td>' + h.horainicio + '</td><td>' + h.hora_fin + '</td><td>' + $('<span>').text(h.profesorP).html() + '</td><td>' + h.reservas + '</td><td><button type="button" onclick="editarHorario(\'' + h.cdhorario_clase + '\')">Editar</button> <button type="button" onclick="anularHorario(\'' + h.cdhorario_clase + '\')">Anular</button> <button type="button" onclick="elegirReemplazo(\'' + h.cdhorario_clase + '\', \'' + h.dia + ' ' + h.horainicio + '\')">Reemplazo</button></td></tr>';
        });
        $('#listaHorarios').html('<table><tr><th>Días</th><th>Inicio</th><th>Fin</th><th>Profesor</th><th>Reservas</th><th></th></tr>' + filas.join('') + '</table>');
    });
}
// EditarHorario gives each day of a timetable row (its id, hours, span and teacher) to fill the form, whose save then
// updates those days (GuardarHorario with their ids); CancelarHorario annuls the row's days.
var editando = {};
function editarHorario(ids) {
    metodo('EditarHorario', { dato: JSON.stringify([{ getHorarioId: ids }]) }).done(function (r) {
        editando = {};
        $.each(dias, function (i, d) { $('[id$="chk' + d[0] + '"]').prop('checked', false); });
        $.each(r.d || [], function (i, h) {
            var dia = $.grep(dias, function (d) { return $('label[for="' + $('[id$="chk' + d[0] + '"]').attr('id') + '"]').text() == h.dia; })[0];
            if (!dia) return;
            editando[h.dia] = h.cdHorarioC;
            $('[id$="chk' + dia[0] + '"]').prop('checked', true);
            $('[id$="txtProfesor' + dia[0] + '"]').val(h.profesorP);
            $('[id$="txtHoraInicial"]').val(h.horainicio.substring(0, 5)); $('[id$="txtHoraFinal"]').val(h.hora_fin.substring(0, 5));
            $('[id$="txtVigenciaInicial"]').val(h.fechaInicial); $('[id$="txtVigenciaFinal"]').val(h.fechaFinal);
        });
    });
}
function anularHorario(ids) {
    metodo('CancelarHorario', { dato: JSON.stringify([{ getHorarioId: ids }]) }).done(cargarHorarios).fail(function (x) {
        var m = (x.responseJSON && x.responseJSON.Message) || x.statusText; if (window.abrirError) abrirError(m); else alert(m);
    });
}
// A substitute teacher for a timetable row's days (GuardarReemplazo: the row's ids, the span, the hours and the teacher),
// listed by cargarInformeReemplazo and annulled by CancelarHorarioReemplazo.
var horariosReemplazo = '';
function elegirReemplazo(ids, texto) { horariosReemplazo = ids; $('#horarioReemplazo').text(texto); }
function guardarReemplazo() {
    var dato = [{ getfechainicio: $('[id$="txtFechaVigRemmplazo"]').val(), getfechafin: $('[id$="txtFechaFinRemmplazo"]').val(), gethorainicio: $('[id$="txtHoraIniReemplazo"]').val(),
        gethorafin: $('[id$="txtHoraFinReemplazo"]').val(), getcodClase: '', getprofesores: $('[id$="dllProfecionalReemplazo"]').val(), getcdHorario: horariosReemplazo, getupdateReemplazo: 'false' }];
    metodo('GuardarReemplazo', { dato: JSON.stringify(dato) }).done(cargarReemplazos).fail(function (x) {
        var m = (x.responseJSON && x.responseJSON.Message) || x.statusText; if (window.abrirError) abrirError(m); else alert(m);
    });
}
function cargarReemplazos() {
    metodo('cargarInformeReemplazo', { cdclase: <%= Convert.ToInt32(Request.QueryString["cdclase"]) %> }).done(function (r) {
        var filas = $.map(r.d || [], function (h) {
            return '<tr><td>' + h.dia + '</td><td>' + h.horainicio + '</td><td>' + h.hora_fin + '</td><td>' + $('<span>').text(h.profesorP).html() + '</td><td>' + h.desde + '</td><td>' + h.hasta + '</td><td><button type="button" onclick="anularReemplazo(\'' + h.cdhorario_clase + '\')">Anular reemplazo</button></td></tr>';
        });
        $('#listaReemplazos').html('<table><tr><th>Días</th><th>Inicio</th><th>Fin</th><th>Reemplazo</th><th>Desde</th><th>Hasta</th><th></th></tr>' + filas.join('') + '</table>');
    });
}
function anularReemplazo(ids) {
    metodo('CancelarHorarioReemplazo', { dato: JSON.stringify([{ getHorarioId: ids, getcodClase: '<%= Convert.ToInt32(Request.QueryString["cdclase"]) %>' }]) }).done(cargarReemplazos);
}
$(cargarHorarios);
$(cargarReemplazos);
</script>
</body>
</html>
