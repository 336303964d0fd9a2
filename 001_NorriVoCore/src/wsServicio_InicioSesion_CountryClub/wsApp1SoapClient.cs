namespace NorriVo.Core.wsServicio_InicioSesion_CountryClub
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class wsApp1SoapClient : System.ServiceModel.ClientBase<wsApp1Soap>, wsApp1Soap
    {
        public wsApp1SoapClient() : 
                base(GetDefaultBinding(), GetDefaultEndpointAddress())
        {
        }

        public wsApp1SoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }

        public wsApp1SoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public wsApp1SoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public wsApp1SoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        public AutenticateUserOut App_AutenticarUser(string user, string pwd)
        {
            return base.Channel.App_AutenticarUser(user, pwd);
        }

        public System.Threading.Tasks.Task<AutenticateUserOut> App_AutenticarUserAsync(string user, string pwd)
        {
            return base.Channel.App_AutenticarUserAsync(user, pwd);
        }

        public AutenticateUserOutWordpress App_AutenticarUserWordpress(string user, string pwd)
        {
            return base.Channel.App_AutenticarUserWordpress(user, pwd);
        }

        public System.Threading.Tasks.Task<AutenticateUserOutWordpress> App_AutenticarUserWordpressAsync(string user, string pwd)
        {
            return base.Channel.App_AutenticarUserWordpressAsync(user, pwd);
        }

        public RespuestaOut App_CambiarClave(string pClaveAnterior, string pClaveNueva, string pToken)
        {
            return base.Channel.App_CambiarClave(pClaveAnterior, pClaveNueva, pToken);
        }

        public System.Threading.Tasks.Task<RespuestaOut> App_CambiarClaveAsync(string pClaveAnterior, string pClaveNueva, string pToken)
        {
            return base.Channel.App_CambiarClaveAsync(pClaveAnterior, pClaveNueva, pToken);
        }

        public string App_ConsultarReservas(string pToken)
        {
            return base.Channel.App_ConsultarReservas(pToken);
        }

        public System.Threading.Tasks.Task<string> App_ConsultarReservasAsync(string pToken)
        {
            return base.Channel.App_ConsultarReservasAsync(pToken);
        }

        public string App_UbicacionesDisponibles(string fecha, int idTurno, string pToken, int idTipoReserva, int idSubTipoReserva)
        {
            return base.Channel.App_UbicacionesDisponibles(fecha, idTurno, pToken, idTipoReserva, idSubTipoReserva);
        }

        public System.Threading.Tasks.Task<string> App_UbicacionesDisponiblesAsync(string fecha, int idTurno, string pToken, int idTipoReserva, int idSubTipoReserva)
        {
            return base.Channel.App_UbicacionesDisponiblesAsync(fecha, idTurno, pToken, idTipoReserva, idSubTipoReserva);
        }

        public RespuestaOut App_RecuperarClave(string pUsuario)
        {
            return base.Channel.App_RecuperarClave(pUsuario);
        }

        public System.Threading.Tasks.Task<RespuestaOut> App_RecuperarClaveAsync(string pUsuario)
        {
            return base.Channel.App_RecuperarClaveAsync(pUsuario);
        }

        public string App_ServiciosBB(string Fecha, string pToken)
        {
            return base.Channel.App_ServiciosBB(Fecha, pToken);
        }

        public System.Threading.Tasks.Task<string> App_ServiciosBBAsync(string Fecha, string pToken)
        {
            return base.Channel.App_ServiciosBBAsync(Fecha, pToken);
        }

        public Asesores[] App_DisponibilidadServiciosBB(string Fecha, int idSubTipoReserva, string pToken)
        {
            return base.Channel.App_DisponibilidadServiciosBB(Fecha, idSubTipoReserva, pToken);
        }

        public System.Threading.Tasks.Task<Asesores[]> App_DisponibilidadServiciosBBAsync(string Fecha, int idSubTipoReserva, string pToken)
        {
            return base.Channel.App_DisponibilidadServiciosBBAsync(Fecha, idSubTipoReserva, pToken);
        }

        public string App_Turnos(string Fecha, string pToken, int idTipoReserva, int idSubTipoReserva)
        {
            return base.Channel.App_Turnos(Fecha, pToken, idTipoReserva, idSubTipoReserva);
        }

        public System.Threading.Tasks.Task<string> App_TurnosAsync(string Fecha, string pToken, int idTipoReserva, int idSubTipoReserva)
        {
            return base.Channel.App_TurnosAsync(Fecha, pToken, idTipoReserva, idSubTipoReserva);
        }

        public string App_Turnos2(string Fecha, string pToken, int idTipoReserva, int idSubTipoReserva)
        {
            return base.Channel.App_Turnos2(Fecha, pToken, idTipoReserva, idSubTipoReserva);
        }

        public System.Threading.Tasks.Task<string> App_Turnos2Async(string Fecha, string pToken, int idTipoReserva, int idSubTipoReserva)
        {
            return base.Channel.App_Turnos2Async(Fecha, pToken, idTipoReserva, idSubTipoReserva);
        }

        public RespuestaOutReserva App_GenerarReserva(string Fecha, int idTurno, int idUbicacion, string idAsesor, string pToken, int idTipoReserva, int idSubTipoReserva)
        {
            return base.Channel.App_GenerarReserva(Fecha, idTurno, idUbicacion, idAsesor, pToken, idTipoReserva, idSubTipoReserva);
        }

        public System.Threading.Tasks.Task<RespuestaOutReserva> App_GenerarReservaAsync(string Fecha, int idTurno, int idUbicacion, string idAsesor, string pToken, int idTipoReserva, int idSubTipoReserva)
        {
            return base.Channel.App_GenerarReservaAsync(Fecha, idTurno, idUbicacion, idAsesor, pToken, idTipoReserva, idSubTipoReserva);
        }

        public RespuestaOutReserva App_GenerarReservaPaginaWeb(string Fecha, int idTurno, int idUbicacion, string idAsesor, string pToken, int idTipoReserva, int idSubTipoReserva)
        {
            return base.Channel.App_GenerarReservaPaginaWeb(Fecha, idTurno, idUbicacion, idAsesor, pToken, idTipoReserva, idSubTipoReserva);
        }

        public System.Threading.Tasks.Task<RespuestaOutReserva> App_GenerarReservaPaginaWebAsync(string Fecha, int idTurno, int idUbicacion, string idAsesor, string pToken, int idTipoReserva, int idSubTipoReserva)
        {
            return base.Channel.App_GenerarReservaPaginaWebAsync(Fecha, idTurno, idUbicacion, idAsesor, pToken, idTipoReserva, idSubTipoReserva);
        }

        public RespuestaOut Prueba(bool pTipo)
        {
            return base.Channel.Prueba(pTipo);
        }

        public System.Threading.Tasks.Task<RespuestaOut> PruebaAsync(bool pTipo)
        {
            return base.Channel.PruebaAsync(pTipo);
        }

        public RespuestaOut App_EliminarReserva(string pToken, int idTipoReserva, int idReserva)
        {
            return base.Channel.App_EliminarReserva(pToken, idTipoReserva, idReserva);
        }

        public System.Threading.Tasks.Task<RespuestaOut> App_EliminarReservaAsync(string pToken, int idTipoReserva, int idReserva)
        {
            return base.Channel.App_EliminarReservaAsync(pToken, idTipoReserva, idReserva);
        }

        public string App_AsistentesDisponibles(int idReserva, string pToken)
        {
            return base.Channel.App_AsistentesDisponibles(idReserva, pToken);
        }

        public System.Threading.Tasks.Task<string> App_AsistentesDisponiblesAsync(int idReserva, string pToken)
        {
            return base.Channel.App_AsistentesDisponiblesAsync(idReserva, pToken);
        }

        public string App_ConsultarCarnet(string pToken)
        {
            return base.Channel.App_ConsultarCarnet(pToken);
        }

        public System.Threading.Tasks.Task<string> App_ConsultarCarnetAsync(string pToken)
        {
            return base.Channel.App_ConsultarCarnetAsync(pToken);
        }

        public RespuestaOut App_AgregarAsistenteAReserva(int idReserva, int idAsistente, string pToken)
        {
            return base.Channel.App_AgregarAsistenteAReserva(idReserva, idAsistente, pToken);
        }

        public System.Threading.Tasks.Task<RespuestaOut> App_AgregarAsistenteAReservaAsync(int idReserva, int idAsistente, string pToken)
        {
            return base.Channel.App_AgregarAsistenteAReservaAsync(idReserva, idAsistente, pToken);
        }

        public RespuestaOut App_AgregarAsistenteAReserva2(int idReserva, int idAsistente, string pToken, int idTipoAsistente)
        {
            return base.Channel.App_AgregarAsistenteAReserva2(idReserva, idAsistente, pToken, idTipoAsistente);
        }

        public System.Threading.Tasks.Task<RespuestaOut> App_AgregarAsistenteAReserva2Async(int idReserva, int idAsistente, string pToken, int idTipoAsistente)
        {
            return base.Channel.App_AgregarAsistenteAReserva2Async(idReserva, idAsistente, pToken, idTipoAsistente);
        }

        public string App_ConsultarRedes(string pToken)
        {
            return base.Channel.App_ConsultarRedes(pToken);
        }

        public System.Threading.Tasks.Task<string> App_ConsultarRedesAsync(string pToken)
        {
            return base.Channel.App_ConsultarRedesAsync(pToken);
        }

        public Categorias[] App_ConsultarNoticias(string pToken)
        {
            return base.Channel.App_ConsultarNoticias(pToken);
        }

        public System.Threading.Tasks.Task<Categorias[]> App_ConsultarNoticiasAsync(string pToken)
        {
            return base.Channel.App_ConsultarNoticiasAsync(pToken);
        }

        public CategoriasPublicaciones[] App_ConsultarPublicaciones(string tipoPublicacion, string pToken)
        {
            return base.Channel.App_ConsultarPublicaciones(tipoPublicacion, pToken);
        }

        public System.Threading.Tasks.Task<CategoriasPublicaciones[]> App_ConsultarPublicacionesAsync(string tipoPublicacion, string pToken)
        {
            return base.Channel.App_ConsultarPublicacionesAsync(tipoPublicacion, pToken);
        }

        public DashboardOut App_ConsultarDashboard2(string pToken)
        {
            return base.Channel.App_ConsultarDashboard2(pToken);
        }

        public System.Threading.Tasks.Task<DashboardOut> App_ConsultarDashboard2Async(string pToken)
        {
            return base.Channel.App_ConsultarDashboard2Async(pToken);
        }

        public DashboardOut App_ConsultarDashboard(string pToken)
        {
            return base.Channel.App_ConsultarDashboard(pToken);
        }

        public System.Threading.Tasks.Task<DashboardOut> App_ConsultarDashboardAsync(string pToken)
        {
            return base.Channel.App_ConsultarDashboardAsync(pToken);
        }

        public Banners[] App_ConsultarBanners(string pToken)
        {
            return base.Channel.App_ConsultarBanners(pToken);
        }

        public System.Threading.Tasks.Task<Banners[]> App_ConsultarBannersAsync(string pToken)
        {
            return base.Channel.App_ConsultarBannersAsync(pToken);
        }

        public string App_AmpliacionNoticia(int idNoticia, string pToken)
        {
            return base.Channel.App_AmpliacionNoticia(idNoticia, pToken);
        }

        public System.Threading.Tasks.Task<string> App_AmpliacionNoticiaAsync(int idNoticia, string pToken)
        {
            return base.Channel.App_AmpliacionNoticiaAsync(idNoticia, pToken);
        }

        public ConsultarPerfilOut App_ConsultarPerfil(string pToken)
        {
            return base.Channel.App_ConsultarPerfil(pToken);
        }

        public System.Threading.Tasks.Task<ConsultarPerfilOut> App_ConsultarPerfilAsync(string pToken)
        {
            return base.Channel.App_ConsultarPerfilAsync(pToken);
        }

        public RespuestaOut App_ActualizarPerfil(Perfil pPerfil, string pToken)
        {
            return base.Channel.App_ActualizarPerfil(pPerfil, pToken);
        }

        public System.Threading.Tasks.Task<RespuestaOut> App_ActualizarPerfilAsync(Perfil pPerfil, string pToken)
        {
            return base.Channel.App_ActualizarPerfilAsync(pPerfil, pToken);
        }

        public string App_ConsultarTerminosCondiciones()
        {
            return base.Channel.App_ConsultarTerminosCondiciones();
        }

        public System.Threading.Tasks.Task<string> App_ConsultarTerminosCondicionesAsync()
        {
            return base.Channel.App_ConsultarTerminosCondicionesAsync();
        }

        public string App_ConsultarTerminosCondicionesDirectorio()
        {
            return base.Channel.App_ConsultarTerminosCondicionesDirectorio();
        }

        public System.Threading.Tasks.Task<string> App_ConsultarTerminosCondicionesDirectorioAsync()
        {
            return base.Channel.App_ConsultarTerminosCondicionesDirectorioAsync();
        }

        public ConsultarEstadoUsuarioOut App_ConsultarEstadoUsuario(string pToken)
        {
            return base.Channel.App_ConsultarEstadoUsuario(pToken);
        }

        public System.Threading.Tasks.Task<ConsultarEstadoUsuarioOut> App_ConsultarEstadoUsuarioAsync(string pToken)
        {
            return base.Channel.App_ConsultarEstadoUsuarioAsync(pToken);
        }

        public RespuestaOut App_ActualizarEstadoUsuario(bool terminosaceptados, string pToken)
        {
            return base.Channel.App_ActualizarEstadoUsuario(terminosaceptados, pToken);
        }

        public System.Threading.Tasks.Task<RespuestaOut> App_ActualizarEstadoUsuarioAsync(bool terminosaceptados, string pToken)
        {
            return base.Channel.App_ActualizarEstadoUsuarioAsync(terminosaceptados, pToken);
        }

        public NotificacionPush[] App_NotificacionesPendientes(string pToken)
        {
            return base.Channel.App_NotificacionesPendientes(pToken);
        }

        public System.Threading.Tasks.Task<NotificacionPush[]> App_NotificacionesPendientesAsync(string pToken)
        {
            return base.Channel.App_NotificacionesPendientesAsync(pToken);
        }

        public NotificacionPush[] App_PushPendientes(string pToken)
        {
            return base.Channel.App_PushPendientes(pToken);
        }

        public System.Threading.Tasks.Task<NotificacionPush[]> App_PushPendientesAsync(string pToken)
        {
            return base.Channel.App_PushPendientesAsync(pToken);
        }

        public RespuestaOut App_NotificacionEnviada(int idNotificacion, string pToken)
        {
            return base.Channel.App_NotificacionEnviada(idNotificacion, pToken);
        }

        public System.Threading.Tasks.Task<RespuestaOut> App_NotificacionEnviadaAsync(int idNotificacion, string pToken)
        {
            return base.Channel.App_NotificacionEnviadaAsync(idNotificacion, pToken);
        }

        public RespuestaOut App_ActualizarFotoPerfil(int Foto, string pToken)
        {
            return base.Channel.App_ActualizarFotoPerfil(Foto, pToken);
        }

        public System.Threading.Tasks.Task<RespuestaOut> App_ActualizarFotoPerfilAsync(int Foto, string pToken)
        {
            return base.Channel.App_ActualizarFotoPerfilAsync(Foto, pToken);
        }

        public Puestos[] App_DisponibilidadZonaInteractiva(string pToken, string fecha, string horainicial, string horafinal)
        {
            return base.Channel.App_DisponibilidadZonaInteractiva(pToken, fecha, horainicial, horafinal);
        }

        public System.Threading.Tasks.Task<Puestos[]> App_DisponibilidadZonaInteractivaAsync(string pToken, string fecha, string horainicial, string horafinal)
        {
            return base.Channel.App_DisponibilidadZonaInteractivaAsync(pToken, fecha, horainicial, horafinal);
        }

        public Puestos2[] App_DisponibilidadZonaInteractiva2(string pToken, string fecha, string horainicial, string horafinal)
        {
            return base.Channel.App_DisponibilidadZonaInteractiva2(pToken, fecha, horainicial, horafinal);
        }

        public System.Threading.Tasks.Task<Puestos2[]> App_DisponibilidadZonaInteractiva2Async(string pToken, string fecha, string horainicial, string horafinal)
        {
            return base.Channel.App_DisponibilidadZonaInteractiva2Async(pToken, fecha, horainicial, horafinal);
        }

        public Puestos2[] App_DisponibilidadZonaInteractiva3(string pToken, string fecha, string horainicial, string horafinal, int pTipoEspacio)
        {
            return base.Channel.App_DisponibilidadZonaInteractiva3(pToken, fecha, horainicial, horafinal, pTipoEspacio);
        }

        public System.Threading.Tasks.Task<Puestos2[]> App_DisponibilidadZonaInteractiva3Async(string pToken, string fecha, string horainicial, string horafinal, int pTipoEspacio)
        {
            return base.Channel.App_DisponibilidadZonaInteractiva3Async(pToken, fecha, horainicial, horafinal, pTipoEspacio);
        }

        public PuestoValor[] App_LiquidarZonaInteractiva(string pToken, string fecha, string horainicial, string horafinal, Puestos[] puestos)
        {
            return base.Channel.App_LiquidarZonaInteractiva(pToken, fecha, horainicial, horafinal, puestos);
        }

        public System.Threading.Tasks.Task<PuestoValor[]> App_LiquidarZonaInteractivaAsync(string pToken, string fecha, string horainicial, string horafinal, Puestos[] puestos)
        {
            return base.Channel.App_LiquidarZonaInteractivaAsync(pToken, fecha, horainicial, horafinal, puestos);
        }

        public string Llamador_GuardarLlamado(int pEspacio, int pTipoRequerimiento, string pComentario)
        {
            return base.Channel.Llamador_GuardarLlamado(pEspacio, pTipoRequerimiento, pComentario);
        }

        public System.Threading.Tasks.Task<string> Llamador_GuardarLlamadoAsync(int pEspacio, int pTipoRequerimiento, string pComentario)
        {
            return base.Channel.Llamador_GuardarLlamadoAsync(pEspacio, pTipoRequerimiento, pComentario);
        }

        public string Llamador_GuardarLlamadoUID(string pUID)
        {
            return base.Channel.Llamador_GuardarLlamadoUID(pUID);
        }

        public System.Threading.Tasks.Task<string> Llamador_GuardarLlamadoUIDAsync(string pUID)
        {
            return base.Channel.Llamador_GuardarLlamadoUIDAsync(pUID);
        }

        public string Llamador_CancelarLlamado(int pEspacio)
        {
            return base.Channel.Llamador_CancelarLlamado(pEspacio);
        }

        public System.Threading.Tasks.Task<string> Llamador_CancelarLlamadoAsync(int pEspacio)
        {
            return base.Channel.Llamador_CancelarLlamadoAsync(pEspacio);
        }

        public PuestosReserva[] App_GenerarReservaZonaInteractiva(string pToken, string fecha, string horainicial, string horafinal, Puestos[] puestos)
        {
            return base.Channel.App_GenerarReservaZonaInteractiva(pToken, fecha, horainicial, horafinal, puestos);
        }

        public System.Threading.Tasks.Task<PuestosReserva[]> App_GenerarReservaZonaInteractivaAsync(string pToken, string fecha, string horainicial, string horafinal, Puestos[] puestos)
        {
            return base.Channel.App_GenerarReservaZonaInteractivaAsync(pToken, fecha, horainicial, horafinal, puestos);
        }

        public PuestosReserva[] App_GenerarReservaZonaInteractivaPaginaWeb(string pToken, string fecha, string horainicial, string horafinal, Puestos[] puestos)
        {
            return base.Channel.App_GenerarReservaZonaInteractivaPaginaWeb(pToken, fecha, horainicial, horafinal, puestos);
        }

        public System.Threading.Tasks.Task<PuestosReserva[]> App_GenerarReservaZonaInteractivaPaginaWebAsync(string pToken, string fecha, string horainicial, string horafinal, Puestos[] puestos)
        {
            return base.Channel.App_GenerarReservaZonaInteractivaPaginaWebAsync(pToken, fecha, horainicial, horafinal, puestos);
        }

        public PuestosReserva[] App_GenerarReservaZonaInteractivaPrueba(string pToken, string fecha, string horainicial, string horafinal, int puestoid)
        {
            return base.Channel.App_GenerarReservaZonaInteractivaPrueba(pToken, fecha, horainicial, horafinal, puestoid);
        }

        public System.Threading.Tasks.Task<PuestosReserva[]> App_GenerarReservaZonaInteractivaPruebaAsync(string pToken, string fecha, string horainicial, string horafinal, int puestoid)
        {
            return base.Channel.App_GenerarReservaZonaInteractivaPruebaAsync(pToken, fecha, horainicial, horafinal, puestoid);
        }

        public EmpresaDirectorio[] App_ConsultarDirectorioInteraccion(string nombreEmpresa, int codigoSectorEconomico, string nombreContacto, bool emprendedor, string pToken, bool misEmpresas)
        {
            return base.Channel.App_ConsultarDirectorioInteraccion(nombreEmpresa, codigoSectorEconomico, nombreContacto, emprendedor, pToken, misEmpresas);
        }

        public System.Threading.Tasks.Task<EmpresaDirectorio[]> App_ConsultarDirectorioInteraccionAsync(string nombreEmpresa, int codigoSectorEconomico, string nombreContacto, bool emprendedor, string pToken, bool misEmpresas)
        {
            return base.Channel.App_ConsultarDirectorioInteraccionAsync(nombreEmpresa, codigoSectorEconomico, nombreContacto, emprendedor, pToken, misEmpresas);
        }

        public RespuestaOut App_GuardarEmpresaDirectorio(EmpresaDirectorio empresa, string pToken)
        {
            return base.Channel.App_GuardarEmpresaDirectorio(empresa, pToken);
        }

        public System.Threading.Tasks.Task<RespuestaOut> App_GuardarEmpresaDirectorioAsync(EmpresaDirectorio empresa, string pToken)
        {
            return base.Channel.App_GuardarEmpresaDirectorioAsync(empresa, pToken);
        }

        public RespuestaOut App_EliminarEmpresaDirectorio(int codigoEmpresa, string pToken)
        {
            return base.Channel.App_EliminarEmpresaDirectorio(codigoEmpresa, pToken);
        }

        public System.Threading.Tasks.Task<RespuestaOut> App_EliminarEmpresaDirectorioAsync(int codigoEmpresa, string pToken)
        {
            return base.Channel.App_EliminarEmpresaDirectorioAsync(codigoEmpresa, pToken);
        }

        public ReservasNuevo[] App_ConsultarReservas2(string fechainicial, string fechafinal, string pToken)
        {
            return base.Channel.App_ConsultarReservas2(fechainicial, fechafinal, pToken);
        }

        public System.Threading.Tasks.Task<ReservasNuevo[]> App_ConsultarReservas2Async(string fechainicial, string fechafinal, string pToken)
        {
            return base.Channel.App_ConsultarReservas2Async(fechainicial, fechafinal, pToken);
        }

        public ReservasDetallada[] App_ConsultarReservasDetallada(string fechainicial, string fechafinal, string pToken)
        {
            return base.Channel.App_ConsultarReservasDetallada(fechainicial, fechafinal, pToken);
        }

        public System.Threading.Tasks.Task<ReservasDetallada[]> App_ConsultarReservasDetalladaAsync(string fechainicial, string fechafinal, string pToken)
        {
            return base.Channel.App_ConsultarReservasDetalladaAsync(fechainicial, fechafinal, pToken);
        }

        public string App_ConsultarSectoresEconomicos(string pToken)
        {
            return base.Channel.App_ConsultarSectoresEconomicos(pToken);
        }

        public System.Threading.Tasks.Task<string> App_ConsultarSectoresEconomicosAsync(string pToken)
        {
            return base.Channel.App_ConsultarSectoresEconomicosAsync(pToken);
        }

        public ConsultarConsumosOut App_ConsultarConsumos(string numeroConsumo, string fechaInicial, string fechaFinal, int pagina, bool familiares, string pToken)
        {
            return base.Channel.App_ConsultarConsumos(numeroConsumo, fechaInicial, fechaFinal, pagina, familiares, pToken);
        }

        public System.Threading.Tasks.Task<ConsultarConsumosOut> App_ConsultarConsumosAsync(string numeroConsumo, string fechaInicial, string fechaFinal, int pagina, bool familiares, string pToken)
        {
            return base.Channel.App_ConsultarConsumosAsync(numeroConsumo, fechaInicial, fechaFinal, pagina, familiares, pToken);
        }

        public ConsumoMesa[] App_ConsultarMesasAbiertas(string pToken, bool familiares, int codigoMesa, int sala)
        {
            return base.Channel.App_ConsultarMesasAbiertas(pToken, familiares, codigoMesa, sala);
        }

        public System.Threading.Tasks.Task<ConsumoMesa[]> App_ConsultarMesasAbiertasAsync(string pToken, bool familiares, int codigoMesa, int sala)
        {
            return base.Channel.App_ConsultarMesasAbiertasAsync(pToken, familiares, codigoMesa, sala);
        }

        public RespuestaOut App_CalificarServicio(int codigoConsumo, int calificacion, string pToken)
        {
            return base.Channel.App_CalificarServicio(codigoConsumo, calificacion, pToken);
        }

        public System.Threading.Tasks.Task<RespuestaOut> App_CalificarServicioAsync(int codigoConsumo, int calificacion, string pToken)
        {
            return base.Channel.App_CalificarServicioAsync(codigoConsumo, calificacion, pToken);
        }

        public RespuestaPago App_PagarMesaAbierta(int mesa, int sala, int codCliente, string pToken)
        {
            return base.Channel.App_PagarMesaAbierta(mesa, sala, codCliente, pToken);
        }

        public System.Threading.Tasks.Task<RespuestaPago> App_PagarMesaAbiertaAsync(int mesa, int sala, int codCliente, string pToken)
        {
            return base.Channel.App_PagarMesaAbiertaAsync(mesa, sala, codCliente, pToken);
        }

        public Formulario[] App_ConsultarFormularios(string pToken)
        {
            return base.Channel.App_ConsultarFormularios(pToken);
        }

        public System.Threading.Tasks.Task<Formulario[]> App_ConsultarFormulariosAsync(string pToken)
        {
            return base.Channel.App_ConsultarFormulariosAsync(pToken);
        }

        public Formulario[] App_ConsultarFormulariosNOSOCIOS()
        {
            return base.Channel.App_ConsultarFormulariosNOSOCIOS();
        }

        public System.Threading.Tasks.Task<Formulario[]> App_ConsultarFormulariosNOSOCIOSAsync()
        {
            return base.Channel.App_ConsultarFormulariosNOSOCIOSAsync();
        }

        public Formulario2[] App_ConsultarFormulariosTodos()
        {
            return base.Channel.App_ConsultarFormulariosTodos();
        }

        public System.Threading.Tasks.Task<Formulario2[]> App_ConsultarFormulariosTodosAsync()
        {
            return base.Channel.App_ConsultarFormulariosTodosAsync();
        }

        public AmpliarFormularioOUT App_AmpliarFormulario(int codigoFormulario, string pToken)
        {
            return base.Channel.App_AmpliarFormulario(codigoFormulario, pToken);
        }

        public System.Threading.Tasks.Task<AmpliarFormularioOUT> App_AmpliarFormularioAsync(int codigoFormulario, string pToken)
        {
            return base.Channel.App_AmpliarFormularioAsync(codigoFormulario, pToken);
        }

        public AmpliarFormularioOUT2 App_AmpliarFormulario2(int codigoFormulario, string pToken)
        {
            return base.Channel.App_AmpliarFormulario2(codigoFormulario, pToken);
        }

        public System.Threading.Tasks.Task<AmpliarFormularioOUT2> App_AmpliarFormulario2Async(int codigoFormulario, string pToken)
        {
            return base.Channel.App_AmpliarFormulario2Async(codigoFormulario, pToken);
        }

        public AmpliarFormularioOUT2 App_AmpliarFormulario2NoSocios(int codigoFormulario)
        {
            return base.Channel.App_AmpliarFormulario2NoSocios(codigoFormulario);
        }

        public System.Threading.Tasks.Task<AmpliarFormularioOUT2> App_AmpliarFormulario2NoSociosAsync(int codigoFormulario)
        {
            return base.Channel.App_AmpliarFormulario2NoSociosAsync(codigoFormulario);
        }

        public RespuestaOut App_DiligenciarFormulario(int codigoFormulario, CampoDiligenciado[] camposDiligenciados, string pToken)
        {
            return base.Channel.App_DiligenciarFormulario(codigoFormulario, camposDiligenciados, pToken);
        }

        public System.Threading.Tasks.Task<RespuestaOut> App_DiligenciarFormularioAsync(int codigoFormulario, CampoDiligenciado[] camposDiligenciados, string pToken)
        {
            return base.Channel.App_DiligenciarFormularioAsync(codigoFormulario, camposDiligenciados, pToken);
        }

        public RespuestaOut App_DiligenciarFormularioNoSocios(int codigoFormulario, CampoDiligenciado[] camposDiligenciados)
        {
            return base.Channel.App_DiligenciarFormularioNoSocios(codigoFormulario, camposDiligenciados);
        }

        public System.Threading.Tasks.Task<RespuestaOut> App_DiligenciarFormularioNoSociosAsync(int codigoFormulario, CampoDiligenciado[] camposDiligenciados)
        {
            return base.Channel.App_DiligenciarFormularioNoSociosAsync(codigoFormulario, camposDiligenciados);
        }

        public string App_AutenticarUserRest(string user, string pwd)
        {
            return base.Channel.App_AutenticarUserRest(user, pwd);
        }

        public System.Threading.Tasks.Task<string> App_AutenticarUserRestAsync(string user, string pwd)
        {
            return base.Channel.App_AutenticarUserRestAsync(user, pwd);
        }
    }
}
