<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.ReservasyAsistencias" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server"><script src="/Scripts/informes.js"></script></asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server" />
<asp:HiddenField ID="hdEjercicios" runat="server" />
<asp:HiddenField ID="hdidedit" runat="server" />
<div id="rango">
<label>Desde <input type="text" id="dtDesde" runat="server" data-parametro="FechaDesde" /></label>
<label>Hasta <input type="text" id="dtHasta" runat="server" data-parametro="FechaHasta" /></label>
<input type="button" value="Consultar" onclick="consultarInforme('RetornarHorariosClases', '#rango')" />
</div>
<div id="clase">
<label>Clase <asp:DropDownList ID="ddlClases" runat="server" data-parametro="idclase" data-tipo="entero" /></label>
<input type="button" value="Horarios de la clase" onclick="consultarInforme('RetornarHorariosClasesPorClase', '#rango, #clase')" />
</div>
<div id="horario">
<label>Clase (cdclase) <input type="number" data-parametro="cdclase" data-tipo="entero" value="0" /></label>
<label>Horario (cdhorarioclase) <input type="number" data-parametro="cdhorarioclase" data-tipo="entero" value="0" /></label>
<input type="button" value="Clientes con reserva" onclick="consultarInforme('RetornarClientesConReservas', '#rango, #horario')" />
<input type="button" value="Clientes con asistencia" onclick="consultarInforme('RetornarClientesConAsisencias', '#rango, #horario')" />
</div>
<div id="resultadoInforme"></div>
</asp:Content>
