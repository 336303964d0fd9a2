<%@ Page Language="C#" AutoEventWireup="true" Inherits="AdminGimnasios" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>NorriVo</title>
<script src="/javascript/jquery/jquery.min.js"></script><script src="/Scripts/mensajes.js"></script><script src="/Scripts/informes.js"></script>
</head>
<body>
<form runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager>
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdLogoBase64" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdcdgimnasio" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdlogoanterior" runat="server"></asp:HiddenField>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:TextBox ID="txt_Nit" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_Nombre" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_RazonSocial" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_Direccion" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_Telefono" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_Correo" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_PaginaWeb" runat="server"></asp:TextBox>
<asp:DropDownList ID="ddl_Estado" runat="server"></asp:DropDownList>
<asp:FileUpload ID="files" runat="server"></asp:FileUpload>
<asp:TextBox ID="txt_cdgimnasio" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_IdMelleTia" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_IdEmpleadoSPAW" runat="server"></asp:TextBox>
<asp:TextBox ID="txtDiaRecurrencia" runat="server"></asp:TextBox>
<asp:GridView ID="grvFiltros" runat="server" AutoGenerateColumns="false" DataKeyNames="DataField,Titulo,Tipo" OnRowDataBound="grvFiltros_RowDataBound"><Columns>
  <asp:BoundField DataField="Titulo" HeaderText="Campo" />
  <asp:TemplateField HeaderText="Filtro"><ItemTemplate><asp:DropDownList ID="ddl_Filtro" runat="server"></asp:DropDownList><asp:TextBox ID="txt_Filtro" runat="server"></asp:TextBox></ItemTemplate></asp:TemplateField>
</Columns></asp:GridView>
<asp:LinkButton ID="btn_Filtrar" runat="server" Text="Filtrar" OnClick="btn_Filtrar_Click"></asp:LinkButton>
<asp:UpdatePanel ID="PanelGrid" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:GridView ID="grv_Gimnasios" runat="server" AutoGenerateColumns="false" DataSourceID="sds_Gimnasios" OnSelectedIndexChanging="grv_Gimnasios_SelectedIndexChanging"><Columns>
  <asp:BoundField DataField="cdgimnasio" HeaderText="cdgimnasio" />
  <asp:BoundField DataField="gim_nit" HeaderText="gim_nit" />
  <asp:BoundField DataField="gim_nombre_gimnasio" HeaderText="gim_nombre_gimnasio" />
  <asp:BoundField DataField="gim_telefono" HeaderText="gim_telefono" />
  <asp:BoundField DataField="gim_mail" HeaderText="gim_mail" />
  <asp:BoundField DataField="estado" HeaderText="estado" />
</Columns></asp:GridView>
<asp:SqlDataSource ID="sds_Gimnasios" runat="server" ConnectionString="<%$ ConnectionStrings:strConexionSYLATO %>" SelectCommand="SELECT cdgimnasio, gim_nit, gim_nombre_gimnasio, gim_telefono, gim_mail, estado FROM gim_gimnasio"></asp:SqlDataSource>
<fieldset id="m_GetPaymentGateways"><legend>GetPaymentGateways</legend>
<input type="button" value="GetPaymentGateways" onclick="consultarInforme('GetPaymentGateways', '#m_GetPaymentGateways')" />
</fieldset>
<fieldset id="m_cargarDatosEditar"><legend>cargarDatosEditar</legend>
<label for="cargarDatosEditar_cdgimnasio">cdgimnasio</label> <input type="number" id="cargarDatosEditar_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="cargarDatosEditar" onclick="consultarInforme('cargarDatosEditar', '#m_cargarDatosEditar')" />
</fieldset>
<fieldset id="m_editarGimnasio"><legend>editarGimnasio</legend>
<label for="editarGimnasio_Nit">Nit</label> <input type="text" id="editarGimnasio_Nit" data-parametro="Nit" data-respuesta="Nit" />
<label for="editarGimnasio_Nombre">Nombre</label> <input type="text" id="editarGimnasio_Nombre" data-parametro="Nombre" data-respuesta="Nombre" />
<label for="editarGimnasio_RazonSocial">RazonSocial</label> <input type="text" id="editarGimnasio_RazonSocial" data-parametro="RazonSocial" data-respuesta="RazonSocial" />
<label for="editarGimnasio_Direccion">Direccion</label> <input type="text" id="editarGimnasio_Direccion" data-parametro="Direccion" data-respuesta="Direccion" />
<label for="editarGimnasio_Telefono">Telefono</label> <input type="text" id="editarGimnasio_Telefono" data-parametro="Telefono" data-respuesta="Telefono" />
<label for="editarGimnasio_Correo">Correo</label> <input type="text" id="editarGimnasio_Correo" data-parametro="Correo" data-respuesta="Correo" />
<label for="editarGimnasio_PaginaWeb">PaginaWeb</label> <input type="text" id="editarGimnasio_PaginaWeb" data-parametro="PaginaWeb" data-respuesta="PaginaWeb" />
<label for="editarGimnasio_Estado">Estado</label> <input type="text" id="editarGimnasio_Estado" data-parametro="Estado" data-respuesta="Estado" />
<label for="editarGimnasio_UrlImagen">UrlImagen</label> <input type="text" id="editarGimnasio_UrlImagen" data-parametro="UrlImagen" data-respuesta="UrlImagen" />
<label for="editarGimnasio_cdgimnasio">cdgimnasio</label> <input type="number" id="editarGimnasio_cdgimnasio" data-parametro="cdgimnasio" data-respuesta="cdgimnasio" data-tipo="entero" value="0" />
<label for="editarGimnasio_IdMelleTia">IdMelleTia</label> <input type="number" id="editarGimnasio_IdMelleTia" data-parametro="IdMelleTia" data-respuesta="IdMelleTia" data-tipo="entero" value="0" />
<label for="editarGimnasio_IdEmpleadoSPAW">IdEmpleadoSPAW</label> <input type="number" id="editarGimnasio_IdEmpleadoSPAW" data-parametro="IdEmpleadoSPAW" data-respuesta="IdEmpleadoSPAW" data-tipo="entero" value="0" />
<label for="editarGimnasio_PlanPorMegas">PlanPorMegas</label> <input type="number" id="editarGimnasio_PlanPorMegas" data-parametro="PlanPorMegas" data-tipo="entero" value="0" />
<label for="editarGimnasio_ModuloComercial">ModuloComercial</label> <input type="number" id="editarGimnasio_ModuloComercial" data-parametro="ModuloComercial" data-tipo="entero" value="0" />
<label for="editarGimnasio_ReservaSinTiquete">ReservaSinTiquete</label> <input type="number" id="editarGimnasio_ReservaSinTiquete" data-parametro="ReservaSinTiquete" data-tipo="entero" value="0" />
<label for="editarGimnasio_CancelaRecurrenciaImnediata">CancelaRecurrenciaImnediata</label> <input type="number" id="editarGimnasio_CancelaRecurrenciaImnediata" data-parametro="CancelaRecurrenciaImnediata" data-tipo="entero" value="0" />
<label for="editarGimnasio_DiasTiquete">DiasTiquete</label> <input type="number" id="editarGimnasio_DiasTiquete" data-parametro="DiasTiquete" data-respuesta="DiasTiquete" data-tipo="entero" value="0" />
<label for="editarGimnasio_IdClienteAlfanumerico">IdClienteAlfanumerico</label> <input type="number" id="editarGimnasio_IdClienteAlfanumerico" data-parametro="IdClienteAlfanumerico" data-tipo="entero" value="0" />
<label for="editarGimnasio_ConservaFechaInicio">ConservaFechaInicio</label> <input type="number" id="editarGimnasio_ConservaFechaInicio" data-parametro="ConservaFechaInicio" data-tipo="entero" value="0" />
<label for="editarGimnasio_BotonDebitoAutomatico">BotonDebitoAutomatico</label> <input type="number" id="editarGimnasio_BotonDebitoAutomatico" data-parametro="BotonDebitoAutomatico" data-tipo="entero" value="0" />
<label for="editarGimnasio_permitirReservaConVencidaSinAsistir">permitirReservaConVencidaSinAsistir</label> <input type="number" id="editarGimnasio_permitirReservaConVencidaSinAsistir" data-parametro="permitirReservaConVencidaSinAsistir" data-tipo="entero" value="0" />
<label for="editarGimnasio_paymentGateway">paymentGateway</label> <input type="number" id="editarGimnasio_paymentGateway" data-parametro="paymentGateway" data-respuesta="paymentGateway" data-tipo="entero" value="0" />
<label for="editarGimnasio_applyTermPlan">applyTermPlan</label> <input type="checkbox" id="editarGimnasio_applyTermPlan" data-parametro="applyTermPlan" />
<label for="editarGimnasio_applyCreditRegistrationPlan">applyCreditRegistrationPlan</label> <input type="checkbox" id="editarGimnasio_applyCreditRegistrationPlan" data-parametro="applyCreditRegistrationPlan" />
<label for="editarGimnasio_AdditionalDataAutoRegister">AdditionalDataAutoRegister</label> <input type="checkbox" id="editarGimnasio_AdditionalDataAutoRegister" data-parametro="AdditionalDataAutoRegister" />
<label for="editarGimnasio_ObligatoryObjectives">ObligatoryObjectives</label> <input type="checkbox" id="editarGimnasio_ObligatoryObjectives" data-parametro="ObligatoryObjectives" />
<label for="editarGimnasio_permitirComprasEnLineaClientesExistentes">permitirComprasEnLineaClientesExistentes</label> <input type="number" id="editarGimnasio_permitirComprasEnLineaClientesExistentes" data-parametro="permitirComprasEnLineaClientesExistentes" data-tipo="entero" value="0" />
<label for="editarGimnasio_retry">retry</label> <input type="number" id="editarGimnasio_retry" data-parametro="retry" data-respuesta="retry" data-tipo="entero" value="0" />
<label for="editarGimnasio_periodicity">periodicity</label> <input type="number" id="editarGimnasio_periodicity" data-parametro="periodicity" data-respuesta="periodicity" data-tipo="entero" value="0" />
<label for="editarGimnasio_bitModuleTrainingHealth">bitModuleTrainingHealth</label> <input type="checkbox" id="editarGimnasio_bitModuleTrainingHealth" data-parametro="bitModuleTrainingHealth" />
<label for="editarGimnasio_urlRegister">urlRegister</label> <input type="text" id="editarGimnasio_urlRegister" data-parametro="urlRegister" data-respuesta="gimUrlRegistro" />
<label for="editarGimnasio_urlResponsePay">urlResponsePay</label> <input type="text" id="editarGimnasio_urlResponsePay" data-parametro="urlResponsePay" data-respuesta="gimPELPaginaRespuestaPago" />
<label for="editarGimnasio_urlRedirectBegin">urlRedirectBegin</label> <input type="text" id="editarGimnasio_urlRedirectBegin" data-parametro="urlRedirectBegin" data-respuesta="gimPaginaRedirectInicio" />
<input type="button" value="editarGimnasio" onclick="consultarInforme('editarGimnasio', '#m_editarGimnasio')" />
</fieldset>
<div id="resultadoInforme"></div>
</form>
</body>
</html>
