<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.InformeProgramadePuntos" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<div id="filtrosInforme">
<label for="branchId">branchId</label> <input type="text" id="branchId" data-parametro="branchId" value="0" />
<label for="fechaInicial">fechaInicial</label> <input type="date" id="fechaInicial" data-parametro="fechaInicial" />
<label for="FechaFinal">FechaFinal</label> <input type="date" id="FechaFinal" data-parametro="FechaFinal" />
<label for="ProgramaPuntos">ProgramaPuntos</label> <input type="text" id="ProgramaPuntos" data-parametro="ProgramaPuntos" value="" />
<label for="AcumulaPor">AcumulaPor</label> <input type="text" id="AcumulaPor" data-parametro="AcumulaPor" value="" />
<label for="estado">estado</label> <input type="text" id="estado" data-parametro="estado" value="" />
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('GetProgramaPuntos')" />
<div id="resultadoInforme"></div>
</asp:Content>
