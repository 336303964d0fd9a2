<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.Informes_InfReservas" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<div id="filtrosInforme">
<label for="strNit">strNit</label> <input type="text" id="strNit" data-parametro="strNit" value="0" />
<label for="branchId">branchId</label> <input type="number" id="branchId" data-parametro="branchId" data-tipo="entero" value="0" />
<label for="clientId">clientId</label> <input type="text" id="clientId" data-parametro="clientId" value="" />
<label for="initialDate">initialDate</label> <input type="date" id="initialDate" data-parametro="initialDate" />
<label for="finalDate">finalDate</label> <input type="date" id="finalDate" data-parametro="finalDate" />
<label for="initialHour">initialHour</label> <input type="time" id="initialHour" data-parametro="initialHour" value="" />
<label for="finalHour">finalHour</label> <input type="time" id="finalHour" data-parametro="finalHour" value="" />
<label for="GClass">GClass</label> <input type="text" id="GClass" data-parametro="GClass" value="0" />
<label for="coach">coach</label> <input type="text" id="coach" data-parametro="coach" value="0" />
<label for="state">state</label> <input type="text" id="state" data-parametro="state" value="" />
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('getDataToReport')" />
<div id="resultadoInforme"></div>
</asp:Content>
