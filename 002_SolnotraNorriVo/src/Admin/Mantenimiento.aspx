<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Admin.master" Inherits="Mantenimiento" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script><script src="/Scripts/formularios.js"></script>
<h3>Avisos de mantenimiento</h3>
<div id="buscarMantenimiento">
<p>Título <input type="text" data-parametro="titulo" /> Desde <input type="date" data-parametro="fechaDesde" /> Hasta <input type="date" data-parametro="fechaHasta" />
<input type="button" value="Buscar" onclick="consultarInforme('buscarMantenimiento', '#buscarMantenimiento')" /></p>
</div>
<div id="seleccionarMantenimiento">
<p>Aviso (idMantenimiento) <input type="text" data-parametro="idMantenimiento" data-tipo="entero" />
<input type="button" value="Cargar" onclick="cargarFormulario('seleccionarMantenimiento', '#seleccionarMantenimiento', '#datosMantenimiento')" />
<input type="button" value="Eliminar" onclick="consultarInforme('eliminarMantenimiento', '#seleccionarMantenimiento')" /></p>
</div>
<div id="datosMantenimiento">
<p><label><input type="checkbox" data-parametro="insert" checked="checked" /> Nuevo aviso</label> (sin marcar: guarda los cambios del aviso cargado)</p>
<p>Id <input type="text" data-parametro="idMantenimiento" data-respuesta="idMantenimiento" readonly="readonly" /></p>
<p>Título <input type="text" data-parametro="tituloMantenimiento" data-respuesta="tituloMantenimiento" /></p>
<p>Desde <input type="date" data-parametro="fechaDesde" data-respuesta="fechaDesde" /> Hasta <input type="date" data-parametro="fechaHasta" data-respuesta="fechaHasta" /></p>
<p>Descripción <textarea data-parametro="descripcion" data-respuesta="descripcion" rows="3" cols="60"></textarea></p>
<p><label><input type="checkbox" data-parametro="Estado" data-respuesta="estado" checked="checked" /> Activo</label></p>
<input type="button" value="Guardar" onclick="consultarInforme('guardarMantenimiento', '#datosMantenimiento')" />
</div>
<h3>Crear la empresa de un gimnasio</h3>
<div id="crearEmpresa">
<p>Código del gimnasio <input type="text" data-parametro="gym.cdgimnasio" data-tipo="entero" /></p>
<p>Empresa en la plataforma central <input type="text" data-parametro="gym.id" data-tipo="entero" /></p>
<input type="button" value="Crear empresa" onclick="consultarInforme('createGym', '#crearEmpresa')" />
</div>
<h3>Datos de un gimnasio</h3>
<div id="m_getDataGymAdmin">
<p>Gimnasio (código) <input type="text" data-parametro="gymID" data-tipo="entero" /> <input type="button" value="Cargar" onclick="cargarFormulario('getDataGymAdmin', '#m_getDataGymAdmin', '#m_guardarGimnasio')" /></p>
</div>
<div id="m_guardarGimnasio">
<p>Código del gimnasio <input type="text" data-parametro="gym.cdgimnasio" data-respuesta="cdgimnasio" data-tipo="entero" /></p>
<p>Empresa en la plataforma central <input type="text" data-parametro="gym.melletiaID" data-respuesta="melletiaID" data-tipo="entero" /></p>
<p>NIT <input type="text" data-parametro="gym.NIT" data-respuesta="NIT" /></p>
<p>Nombre <input type="text" data-parametro="gym.name" data-respuesta="name" /></p>
<p>Razón social <input type="text" data-parametro="gym.bussinesName" data-respuesta="bussinesName" /></p>
<p>Dirección <input type="text" data-parametro="gym.address" data-respuesta="address" /></p>
<p>Teléfono <input type="text" data-parametro="gym.telephone" data-respuesta="telephone" /></p>
<p>Correo <input type="text" data-parametro="gym.email" data-respuesta="email" /></p>
<p>Página web <input type="text" data-parametro="gym.webPage" data-respuesta="webPage" /></p>
<p>Estado (Activo / Inactivo) <input type="text" data-parametro="gym.state" data-respuesta="state" /></p>
<p><label><input type="checkbox" data-parametro="gym.planForMegas" data-respuesta="planForMegas" /> Planes por megas</label></p>
<p><label><input type="checkbox" data-parametro="gym.commercialModule" data-respuesta="commercialModule" /> Módulo comercial</label></p>
<p><label><input type="checkbox" data-parametro="gym.reservationWithoutTicket" data-respuesta="reservationWithoutTicket" /> Reserva sin tiquete</label></p>
<p><label><input type="checkbox" data-parametro="gym.clientIDAlphanumeric" data-respuesta="clientIDAlphanumeric" /> Identificación de cliente alfanumérica</label></p>
<p><label><input type="checkbox" data-parametro="gym.keepStartDate" data-respuesta="keepStartDate" /> Conserva la fecha de inicio</label></p>
<p><label><input type="checkbox" data-parametro="gym.bookAppointment" data-respuesta="bookAppointment" /> Agendar cita</label></p>
<p><label><input type="checkbox" data-parametro="gym.stayPlans" data-respuesta="stayPlans" /> Planes a término</label></p>
<p><label><input type="checkbox" data-parametro="gym.creditInscription" data-respuesta="creditInscription" /> Inscripción a crédito</label></p>
<p><label><input type="checkbox" data-parametro="gym.additionalDataSelfRegistration" data-respuesta="additionalDataSelfRegistration" /> Datos adicionales en el autorregistro</label></p>
<p><label><input type="checkbox" data-parametro="gym.objectiveMandatory" data-respuesta="objectiveMandatory" /> Objetivos obligatorios</label></p>
<p><label><input type="checkbox" data-parametro="gym.onlineShoppingExistingClient" data-respuesta="onlineShoppingExistingClient" /> Compras en línea de clientes existentes</label></p>
<p><label><input type="checkbox" data-parametro="gym.healthTrainingModule" data-respuesta="healthTrainingModule" /> Módulo de entrenamiento y salud</label></p>
<p><label><input type="checkbox" data-parametro="gym.cancelAutomaticDebitImmediately" data-respuesta="cancelAutomaticDebitImmediately" /> Cancela el débito automático de inmediato</label></p>
<p><label><input type="checkbox" data-parametro="gym.buttonCancelAutomaticDebit" data-respuesta="buttonCancelAutomaticDebit" /> Botón de cancelar débito automático</label></p>
<p><label><input type="checkbox" data-parametro="gym.bitVersionLite" data-respuesta="bitVersionLite" /> Versión lite</label></p>
<p><label><input type="checkbox" data-parametro="gym.accessControlWhiteList" data-respuesta="accessControlWhiteList" /> Lista blanca del control de acceso</label></p>
<p><label><input type="checkbox" data-parametro="gym.allowAlterWhiteListWithTriggerRALTERO" data-respuesta="allowAlterWhiteListWithTriggerRALTERO" /> Lista blanca modificable por el disparador</label></p>
<p><label><input type="checkbox" data-parametro="gym.allowWhiteListOnTCAM" data-respuesta="allowWhiteListOnTCAM" /> Lista blanca en TCAM</label></p>
<p>Día del mes de la recurrencia <input type="text" data-parametro="gym.dayMonth" data-respuesta="dayMonth" data-tipo="entero" data-nulo="" /></p>
<p>Pasarela de pago (id) <input type="text" data-parametro="gym.paymentGatewayID" data-respuesta="paymentGatewayID" data-tipo="entero" data-nulo="" /></p>
<p>Reintentos <input type="text" data-parametro="gym.retry" data-respuesta="retry" data-tipo="entero" data-nulo="" /></p>
<p>Periodicidad (días) <input type="text" data-parametro="gym.periodicity" data-respuesta="periodicity" data-tipo="entero" data-nulo="" /></p>
<p>Minutos: lista blanca <input type="text" data-parametro="gym.timeGetWhiteList" data-respuesta="timeGetWhiteList" data-tipo="entero" /></p>
<p>Minutos: entradas <input type="text" data-parametro="gym.timeInsertEntries" data-respuesta="timeInsertEntries" data-tipo="entero" /></p>
<p>Minutos: configuración <input type="text" data-parametro="gym.timeConfiguration" data-respuesta="timeConfiguration" data-tipo="entero" /></p>
<p>Minutos: mensajes de clientes <input type="text" data-parametro="gym.timeClientMessages" data-respuesta="timeClientMessages" data-tipo="entero" /></p>
<p>Minutos: terminales <input type="text" data-parametro="gym.timeGetTerminals" data-respuesta="timeGetTerminals" data-tipo="entero" /></p>
<p>Minutos: lista blanca en TCAM <input type="text" data-parametro="gym.timeInsertWhiteListOnTCAM" data-respuesta="timeInsertWhiteListOnTCAM" data-tipo="entero" /></p>
<p>Días máximos de los informes <input type="text" data-parametro="gym.LimitNumberDaysReports" data-respuesta="LimitNumberDaysReports" data-tipo="entero" /></p>
<p>Url de registro <input type="text" data-parametro="gym.urlRegister" data-respuesta="urlRegister" /></p>
<p>Página de respuesta de la tienda <input type="text" data-parametro="gym.urlResponseShop" data-respuesta="urlResponseShop" /></p>
<p>Página de inicio <input type="text" data-parametro="gym.urlRedirectionBegin" data-respuesta="urlRedirectionBegin" /></p>
<p>Base de datos de origen <input type="text" data-parametro="gym.dataBaseResource" data-respuesta="dataBaseResource" /></p>
<p>Nombre del logo <input type="text" data-parametro="gym.nameLogo" data-respuesta="nameLogo" /></p>
<p>Logo <input type="file" accept="image/png,image/jpeg" data-parametro="gym.logo" /></p>
<input type="button" value="Guardar nuevo gimnasio" onclick="consultarInforme('saveGym', '#m_guardarGimnasio')" />
<input type="button" value="Guardar cambios" onclick="consultarInforme('saveEditGymAdmin', '#m_guardarGimnasio')" />
</div>
<div id="resultadoInforme"></div>
</asp:Content>
