<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.ModuloMedico.RIPS.Empleado_ModuloMedico_RIPS_RIPTransaction" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<div id="rips"><h3>Transacciones (RIPS)</h3>
<p>Desde <input type="date" data-parametro="initialDate" /></p>
<p>Hasta <input type="date" data-parametro="endDate" /></p>
<p>Sede (0: todas) <input type="text" data-parametro="branchID" data-tipo="entero" value="0" /></p>
<input type="button" value="Generar" onclick="consultarInforme('generateRIPTransaction', '#rips')" />
</div>
<div id="resultadoInforme"></div>
</asp:Content>
