<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informacion.Empleado_Informacion_Empresa" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_WM_ConsultaPrincipal"><legend>Empresas</legend>
<input type="button" value="Listar empresas" onclick="consultarInforme('WM_ConsultaPrincipal', '#m_WM_ConsultaPrincipal')" />
</fieldset>
<fieldset id="m_getDetailEnterprise"><legend>Detalle de una empresa</legend>
<label>NIT <input type="text" data-parametro="nit" /></label>
<input type="button" value="Ver empresa" onclick="consultarInforme('getDetailEnterprise', '#m_getDetailEnterprise')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
