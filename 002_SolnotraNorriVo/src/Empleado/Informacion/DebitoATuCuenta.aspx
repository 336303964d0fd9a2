<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informacion.Empleado_Informacion_DebitoATuCuenta" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_DebitoATuCuenta"><legend>Débito a tu cuenta</legend>
<input type="button" value="Cuentas" onclick="consultarInforme('CargarCabeceraCuentas', '#m_DebitoATuCuenta')" />
<input type="button" value="Cobros" onclick="consultarInforme('CargarCobros', '#m_DebitoATuCuenta')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
