<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Seguridad.Empleado_Seguridad_Users" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdSeleccionRadios" runat="server"></asp:HiddenField>
<script src="/Scripts/informes.js"></script>
<fieldset id="m_GetAllUser"><legend>GetAllUser</legend>
<input type="button" value="GetAllUser" onclick="consultarInforme('GetAllUser', '#m_GetAllUser')" />
</fieldset>
<fieldset id="m_GetEmployees"><legend>GetEmployees</legend>
<input type="button" value="GetEmployees" onclick="consultarInforme('GetEmployees', '#m_GetEmployees')" />
</fieldset>
<fieldset id="m_GetRollInformation"><legend>GetRollInformation</legend>
<input type="button" value="GetRollInformation" onclick="consultarInforme('GetRollInformation', '#m_GetRollInformation')" />
</fieldset>
<fieldset id="m_GetHeadOffice"><legend>GetHeadOffice</legend>
<input type="button" value="GetHeadOffice" onclick="consultarInforme('GetHeadOffice', '#m_GetHeadOffice')" />
</fieldset>
<fieldset id="m_GetSucursalesUser"><legend>GetSucursalesUser</legend>
<label for="GetSucursalesUser_idusuario">idusuario</label> <input type="text" id="GetSucursalesUser_idusuario" data-parametro="idusuario" />
<input type="button" value="GetSucursalesUser" onclick="consultarInforme('GetSucursalesUser', '#m_GetSucursalesUser')" />
</fieldset>
<fieldset id="m_SaveUser" data-texto="User"><legend>SaveUser</legend>
<label for="SaveUser_User_userId">userId</label> <input type="text" id="SaveUser_User_userId" data-parametro="User.userId" />
<label for="SaveUser_User_userName">userName</label> <input type="text" id="SaveUser_User_userName" data-parametro="User.userName" />
<label for="SaveUser_User_password">password</label> <input type="text" id="SaveUser_User_password" data-parametro="User.password" />
<label for="SaveUser_User_rollId">rollId</label> <input type="text" id="SaveUser_User_rollId" data-parametro="User.rollId" />
<label for="SaveUser_User_identification">identification</label> <input type="text" id="SaveUser_User_identification" data-parametro="User.identification" />
<label for="SaveUser_User_sucursal">sucursal</label> <input type="text" id="SaveUser_User_sucursal" data-parametro="User.sucursal" />
<label for="SaveUser_User_cambioclave">cambioclave</label> <input type="checkbox" id="SaveUser_User_cambioclave" data-parametro="User.cambioclave" />
<label for="SaveUser_User_bitcambio">bitcambio</label> <input type="checkbox" id="SaveUser_User_bitcambio" data-parametro="User.bitcambio" />
<label for="SaveUser_User_List_idSuc">List_idSuc</label> <input type="text" id="SaveUser_User_List_idSuc" data-parametro="User.List_idSuc" />
<input type="button" value="SaveUser" onclick="consultarInforme('SaveUser', '#m_SaveUser')" />
</fieldset>
<fieldset id="m_GetUser"><legend>GetUser</legend>
<label for="GetUser_UserId">UserId</label> <input type="number" id="GetUser_UserId" data-parametro="UserId" data-tipo="entero" value="0" />
<input type="button" value="GetUser" onclick="consultarInforme('GetUser', '#m_GetUser')" />
</fieldset>
<fieldset id="m_ChangeState"><legend>ChangeState</legend>
<label for="ChangeState_UserId">UserId</label> <input type="number" id="ChangeState_UserId" data-parametro="UserId" data-tipo="entero" value="0" />
<label for="ChangeState_state">state</label> <input type="number" id="ChangeState_state" data-parametro="state" data-tipo="entero" value="0" />
<input type="button" value="ChangeState" onclick="consultarInforme('ChangeState', '#m_ChangeState')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
