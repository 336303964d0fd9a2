<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Admin.master" Inherits="AdminGimnasios" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script><script src="/Scripts/formularios.js"></script>
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdLogoBase64" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdcdgimnasio" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdlogoanterior" runat="server"></asp:HiddenField>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<div id="cargarGimnasio">
<h3>Editar un gimnasio</h3>
<p>Código del gimnasio (cdgimnasio) <input type="text" data-parametro="cdgimnasio" data-tipo="entero" /> <input type="button" value="Cargar" onclick="cargarFormulario('cargarDatosEditar', '#cargarGimnasio', '#datosGimnasio')" /></p>
</div>
<div id="datosGimnasio">
<p>NIT <asp:TextBox ID="txt_Nit" runat="server" data-parametro="Nit" data-respuesta="Nit"></asp:TextBox></p>
<p>Nombre <asp:TextBox ID="txt_Nombre" runat="server" data-parametro="Nombre" data-respuesta="Nombre"></asp:TextBox></p>
<p>Razón social <asp:TextBox ID="txt_RazonSocial" runat="server" data-parametro="RazonSocial" data-respuesta="RazonSocial"></asp:TextBox></p>
<p>Dirección <asp:TextBox ID="txt_Direccion" runat="server" data-parametro="Direccion" data-respuesta="Direccion"></asp:TextBox></p>
<p>Teléfono <asp:TextBox ID="txt_Telefono" runat="server" data-parametro="Telefono" data-respuesta="Telefono"></asp:TextBox></p>
<p>Correo <asp:TextBox ID="txt_Correo" runat="server" data-parametro="Correo" data-respuesta="Correo"></asp:TextBox></p>
<p>Página web <asp:TextBox ID="txt_PaginaWeb" runat="server" data-parametro="PaginaWeb" data-respuesta="PaginaWeb"></asp:TextBox></p>
<p>Estado <asp:DropDownList ID="ddl_Estado" runat="server" data-parametro="Estado" data-respuesta="Estado"><asp:ListItem Value="Activo" Text="Activo"></asp:ListItem><asp:ListItem Value="Inactivo" Text="Inactivo"></asp:ListItem></asp:DropDownList></p>
<p>Logo (archivo en images/Gimnasios) <input type="text" data-parametro="UrlImagen" data-respuesta="UrlImagen" /></p>
<p id="pCodigoGimnasio">Código del gimnasio <asp:TextBox ID="txt_cdgimnasio" runat="server" data-parametro="cdgimnasio" data-respuesta="cdgimnasio" data-tipo="entero"></asp:TextBox></p>
<p>Empresa en la plataforma central <asp:TextBox ID="txt_IdMelleTia" runat="server" data-parametro="IdMelleTia" data-respuesta="IdMelleTia" data-tipo="entero"></asp:TextBox></p>
<p>Rol de empleado <asp:TextBox ID="txt_IdEmpleadoSPAW" runat="server" data-parametro="IdEmpleadoSPAW" data-respuesta="IdEmpleadoSPAW" data-tipo="entero"></asp:TextBox></p>
<p><label><input type="checkbox" data-parametro="PlanPorMegas" data-respuesta="PlanPorMegas" /> Planes por megas</label>
<label><input type="checkbox" data-parametro="ModuloComercial" data-respuesta="ModuloComercial" /> Módulo comercial</label>
<label><input type="checkbox" data-parametro="ReservaSinTiquete" data-respuesta="ReservaSinTiquete" /> Reserva sin tiquete</label>
<label><input type="checkbox" data-parametro="CancelaRecurrenciaImnediata" data-respuesta="CancelaRecurrenciaImnediata" /> Cancela la recurrencia de inmediato</label></p>
<p>Días para cancelar la recurrencia <asp:TextBox ID="txtDiaRecurrencia" runat="server" data-parametro="DiasTiquete" data-respuesta="DiasTiquete" data-tipo="entero"></asp:TextBox></p>
<p><label><input type="checkbox" data-parametro="IdClienteAlfanumerico" data-respuesta="IdClienteAlfanumerica" /> Identificación de cliente alfanumérica</label>
<label><input type="checkbox" data-parametro="ConservaFechaInicio" data-respuesta="ConservaIgualFechaInicio" /> Conserva igual la fecha de inicio</label>
<label><input type="checkbox" data-parametro="BotonDebitoAutomatico" data-respuesta="BotonDebitoAutomatico" /> Botón de cancelar débito automático</label>
<label><input type="checkbox" data-parametro="permitirReservaConVencidaSinAsistir" data-respuesta="bitPermitirReservaConVencidaSinAsistir" /> Reserva con plan vencido sin asistir</label>
<label><input type="checkbox" data-parametro="permitirComprasEnLineaClientesExistentes" data-respuesta="bitPermitirComprasEnLineaClientesExistentes" /> Compras en línea de clientes existentes</label></p>
<p id="pPasarela">Pasarela de pago <select id="ddlPasarela" data-parametro="paymentGateway" data-respuesta="paymentGateway" data-tipo="entero"></select>
<input type="button" value="¿Se puede cambiar la pasarela?" onclick="consultarInforme('ChangePaymentGateway', '#pCodigoGimnasio, #pPasarela')" /></p>
<p><label><input type="checkbox" data-parametro="applyTermPlan" data-respuesta="applyTermPlan" /> Plan a término</label>
<label><input type="checkbox" data-parametro="applyCreditRegistrationPlan" data-respuesta="applyCreditRegistrationPlan" /> Plan de registro a crédito</label>
<label><input type="checkbox" data-parametro="AdditionalDataAutoRegister" data-respuesta="AdditionalDataAutoRegister" /> Datos adicionales en el autorregistro</label>
<label><input type="checkbox" data-parametro="ObligatoryObjectives" data-respuesta="ObligatoryObjectives" /> Objetivos obligatorios</label>
<label><input type="checkbox" data-parametro="bitModuleTrainingHealth" data-respuesta="bitModuleTrainingHealt" /> Módulo de entrenamiento y salud</label></p>
<p>Reintentos de la recurrencia <input type="text" data-parametro="retry" data-respuesta="retry" data-tipo="entero" /> cada (días) <input type="text" data-parametro="periodicity" data-respuesta="periodicity" data-tipo="entero" /></p>
<p>Url de registro <input type="text" data-parametro="urlRegister" data-respuesta="gimUrlRegistro" /></p>
<p>Página de respuesta del pago <input type="text" data-parametro="urlResponsePay" data-respuesta="gimPELPaginaRespuestaPago" /></p>
<p>Página de inicio <input type="text" data-parametro="urlRedirectBegin" data-respuesta="gimPaginaRedirectInicio" /></p>
<input type="button" value="Guardar cambios" onclick="consultarInforme('editarGimnasio', '#datosGimnasio')" />
<input type="button" value="Guardar como nuevo gimnasio" onclick="consultarInforme('guardarGimnasio', '#datosGimnasio')" />
</div>
<div id="subirLogo">
<p>Subir un logo (PNG) <asp:FileUpload ID="files" runat="server" data-parametro="Logo"></asp:FileUpload> con el nombre <input type="text" data-parametro="NombreArchivo" /> <input type="button" value="Subir logo" onclick="consultarInforme('SubirLogo', '#subirLogo')" /></p>
</div>
<div id="resultadoInforme"></div>
<script type="text/javascript">
  $(function () { llenarLista('GetPaymentGateways', null, '#ddlPasarela', 'PaymentGatewayID', 'Name'); });
</script>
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
</asp:Content>
