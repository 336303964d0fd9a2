<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informacion.Empleado_Informacion_DetalleTransacciones" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_LoadPaymentMethod"><legend>LoadPaymentMethod</legend>
<input type="button" value="LoadPaymentMethod" onclick="consultarInforme('LoadPaymentMethod', '#m_LoadPaymentMethod')" />
</fieldset>
<fieldset id="m_GetPermissionByIdemtification"><legend>GetPermissionByIdemtification</legend>
<input type="button" value="GetPermissionByIdemtification" onclick="consultarInforme('GetPermissionByIdemtification', '#m_GetPermissionByIdemtification')" />
</fieldset>
<fieldset id="m_CargaMasivaDeCobrosExcel"><legend>CargaMasivaDeCobrosExcel</legend>
<label for="CargaMasivaDeCobrosExcel_BaseEncoding">BaseEncoding</label> <input type="text" id="CargaMasivaDeCobrosExcel_BaseEncoding" data-parametro="BaseEncoding" />
<label for="CargaMasivaDeCobrosExcel_dateFrom">dateFrom</label> <input type="date" id="CargaMasivaDeCobrosExcel_dateFrom" data-parametro="dateFrom" />
<label for="CargaMasivaDeCobrosExcel_dateTo">dateTo</label> <input type="date" id="CargaMasivaDeCobrosExcel_dateTo" data-parametro="dateTo" />
<label for="CargaMasivaDeCobrosExcel_dateCollect">dateCollect</label> <input type="date" id="CargaMasivaDeCobrosExcel_dateCollect" data-parametro="dateCollect" />
<input type="button" value="CargaMasivaDeCobrosExcel" onclick="consultarInforme('CargaMasivaDeCobrosExcel', '#m_CargaMasivaDeCobrosExcel')" />
</fieldset>
<fieldset id="m_uploadResponseCollect"><legend>uploadResponseCollect</legend>
<label for="uploadResponseCollect_file64">file64</label> <input type="text" id="uploadResponseCollect_file64" data-parametro="file64" />
<label for="uploadResponseCollect_name">name</label> <input type="text" id="uploadResponseCollect_name" data-parametro="name" />
<input type="button" value="uploadResponseCollect" onclick="consultarInforme('uploadResponseCollect', '#m_uploadResponseCollect')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
