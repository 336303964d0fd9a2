<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.Movement.ElectronicInvoicingState" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<div id="filtrosInforme">
<label for="empresa">Empresa</label> <select id="empresa" onchange="sucursalesInforme(this, '#json_Branch')"><%= ListEmpresa %></select>
<label for="json_Branch">Branch</label> <select id="json_Branch" data-parametro="json.Branch" data-tipo="entero"><option value="0">Todas</option></select>
<label for="json_txtFfacturaini">txtFfacturaini</label> <input type="date" id="json_txtFfacturaini" data-parametro="json.txtFfacturaini" />
<label for="json_txtFfacturafin">txtFfacturafin</label> <input type="date" id="json_txtFfacturafin" data-parametro="json.txtFfacturafin" />
<label for="json_txtState">txtState</label> <input type="text" id="json_txtState" data-parametro="json.txtState" value="" />
<label for="json_txtId">txtId</label> <input type="text" id="json_txtId" data-parametro="json.txtId" value="" />
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('LoadElectronicStates')" />
<div id="resultadoInforme"></div>
</asp:Content>
