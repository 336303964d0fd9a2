<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.Ejercicios.Cliente_Ejercicios_Ejercicios" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdCdGimnasio" runat="server"></asp:HiddenField>
<script src="/Scripts/informes.js"></script>
<h3>Ejercicios</h3>
<fieldset id="m_ejercicios"><legend>Ejercicios del gimnasio</legend>
<label>Tipo <select data-parametro="tipo" data-tipo="entero"><option value="0">Todos</option><option value="1">Cardio</option><option value="2">Fuerza</option><option value="3">Flexibilidad</option></select></label>
<label>Grupo muscular (código; 0: todos) <input type="number" data-parametro="grupo" data-tipo="entero" value="0" /></label>
<input type="button" value="Ver ejercicios" onclick="consultarInforme('CargarEjercicios', '#m_ejercicios')" />
<input type="button" value="Grupos musculares" onclick="consultarInforme('CargarGrupos', '#m_ninguno')" />
</fieldset>
<div id="m_ninguno"></div>
<div id="resultadoInforme"></div>
</asp:Content>
