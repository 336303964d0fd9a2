<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.ConfiguracionCuentasContables" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_saveAccountingAccount"><legend>saveAccountingAccount</legend>
<label for="saveAccountingAccount_blnActualiza">blnActualiza</label> <input type="checkbox" id="saveAccountingAccount_blnActualiza" data-parametro="blnActualiza" />
<label for="saveAccountingAccount_id">id</label> <input type="number" id="saveAccountingAccount_id" data-parametro="id" data-tipo="entero" value="0" />
<label for="saveAccountingAccount_tipo">tipo</label> <input type="number" id="saveAccountingAccount_tipo" data-parametro="tipo" data-tipo="entero" value="0" />
<label for="saveAccountingAccount_idPlan">idPlan</label> <input type="number" id="saveAccountingAccount_idPlan" data-parametro="idPlan" data-tipo="entero" value="0" />
<label for="saveAccountingAccount_idCobroAdicional">idCobroAdicional</label> <input type="number" id="saveAccountingAccount_idCobroAdicional" data-parametro="idCobroAdicional" data-tipo="entero" value="0" />
<label for="saveAccountingAccount_idFormaPago">idFormaPago</label> <input type="number" id="saveAccountingAccount_idFormaPago" data-parametro="idFormaPago" data-tipo="entero" value="0" />
<label for="saveAccountingAccount_cuentaContable">cuentaContable</label> <input type="text" id="saveAccountingAccount_cuentaContable" data-parametro="cuentaContable" />
<label for="saveAccountingAccount_idSucursal">idSucursal</label> <input type="number" id="saveAccountingAccount_idSucursal" data-parametro="idSucursal" data-tipo="entero" value="0" />
<label for="saveAccountingAccount_comision">comision</label> <input type="number" id="saveAccountingAccount_comision" data-parametro="comision" data-tipo="entero" value="0" />
<label for="saveAccountingAccount_porcInicial">porcInicial</label> <input type="number" id="saveAccountingAccount_porcInicial" data-parametro="porcInicial" data-tipo="entero" value="0" />
<label for="saveAccountingAccount_porcFinal">porcFinal</label> <input type="number" id="saveAccountingAccount_porcFinal" data-parametro="porcFinal" data-tipo="entero" value="0" />
<label for="saveAccountingAccount_tipoCuenta">tipoCuenta</label> <input type="number" id="saveAccountingAccount_tipoCuenta" data-parametro="tipoCuenta" data-tipo="entero" value="0" />
<label for="saveAccountingAccount_estado">estado</label> <input type="number" id="saveAccountingAccount_estado" data-parametro="estado" data-tipo="entero" value="0" />
<label for="saveAccountingAccount_cuentaContrapartida">cuentaContrapartida</label> <input type="text" id="saveAccountingAccount_cuentaContrapartida" data-parametro="cuentaContrapartida" />
<label for="saveAccountingAccount_tipoCuentaContrapartida">tipoCuentaContrapartida</label> <input type="number" id="saveAccountingAccount_tipoCuentaContrapartida" data-parametro="tipoCuentaContrapartida" data-tipo="entero" value="0" />
<input type="button" value="saveAccountingAccount" onclick="consultarInforme('saveAccountingAccount', '#m_saveAccountingAccount')" />
</fieldset>
<fieldset id="m_getDataAccountingAccount"><legend>getDataAccountingAccount</legend>
<label for="getDataAccountingAccount_idSucursal">idSucursal</label> <input type="number" id="getDataAccountingAccount_idSucursal" data-parametro="idSucursal" data-tipo="entero" value="0" />
<label for="getDataAccountingAccount_tipoConfiguracion">tipoConfiguracion</label> <input type="number" id="getDataAccountingAccount_tipoConfiguracion" data-parametro="tipoConfiguracion" data-tipo="entero" value="0" />
<label for="getDataAccountingAccount_tipoCuentaContable">tipoCuentaContable</label> <input type="number" id="getDataAccountingAccount_tipoCuentaContable" data-parametro="tipoCuentaContable" data-tipo="entero" value="0" />
<label for="getDataAccountingAccount_idPlan">idPlan</label> <input type="number" id="getDataAccountingAccount_idPlan" data-parametro="idPlan" data-tipo="entero" value="0" />
<label for="getDataAccountingAccount_idCobroAdicional">idCobroAdicional</label> <input type="number" id="getDataAccountingAccount_idCobroAdicional" data-parametro="idCobroAdicional" data-tipo="entero" value="0" />
<label for="getDataAccountingAccount_idFormaPago">idFormaPago</label> <input type="number" id="getDataAccountingAccount_idFormaPago" data-parametro="idFormaPago" data-tipo="entero" value="0" />
<label for="getDataAccountingAccount_cuentaContable">cuentaContable</label> <input type="text" id="getDataAccountingAccount_cuentaContable" data-parametro="cuentaContable" />
<label for="getDataAccountingAccount_estado">estado</label> <input type="number" id="getDataAccountingAccount_estado" data-parametro="estado" data-tipo="entero" value="0" />
<input type="button" value="getDataAccountingAccount" onclick="consultarInforme('getDataAccountingAccount', '#m_getDataAccountingAccount')" />
</fieldset>
<fieldset id="m_getAccountingAccountById"><legend>getAccountingAccountById</legend>
<label for="getAccountingAccountById_id">id</label> <input type="text" id="getAccountingAccountById_id" data-parametro="id" />
<input type="button" value="getAccountingAccountById" onclick="consultarInforme('getAccountingAccountById', '#m_getAccountingAccountById')" />
</fieldset>
<fieldset id="m_GetDropDownInformation"><legend>GetDropDownInformation</legend>
<label for="GetDropDownInformation_ddlName">ddlName</label> <input type="text" id="GetDropDownInformation_ddlName" data-parametro="ddlName" />
<input type="button" value="GetDropDownInformation" onclick="consultarInforme('GetDropDownInformation', '#m_GetDropDownInformation')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
