namespace NorriVo.Core.wsServicio_InicioSesion_CountryClub {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="wsServicio_InicioSesion_CountryClub.wsApp1Soap")]
    public interface wsApp1Soap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_AutenticarUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.AutenticateUserOut App_AutenticarUser(string user, string pwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_AutenticarUser", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.AutenticateUserOut> App_AutenticarUserAsync(string user, string pwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_AutenticarUserWordpress", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.AutenticateUserOutWordpress App_AutenticarUserWordpress(string user, string pwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_AutenticarUserWordpress", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.AutenticateUserOutWordpress> App_AutenticarUserWordpressAsync(string user, string pwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_CambiarClave", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut App_CambiarClave(string pClaveAnterior, string pClaveNueva, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_CambiarClave", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut> App_CambiarClaveAsync(string pClaveAnterior, string pClaveNueva, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarReservas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string App_ConsultarReservas(string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarReservas", ReplyAction="*")]
        System.Threading.Tasks.Task<string> App_ConsultarReservasAsync(string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_UbicacionesDisponibles", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string App_UbicacionesDisponibles(string fecha, int idTurno, string pToken, int idTipoReserva, int idSubTipoReserva);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_UbicacionesDisponibles", ReplyAction="*")]
        System.Threading.Tasks.Task<string> App_UbicacionesDisponiblesAsync(string fecha, int idTurno, string pToken, int idTipoReserva, int idSubTipoReserva);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_RecuperarClave", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut App_RecuperarClave(string pUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_RecuperarClave", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut> App_RecuperarClaveAsync(string pUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ServiciosBB", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string App_ServiciosBB(string Fecha, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ServiciosBB", ReplyAction="*")]
        System.Threading.Tasks.Task<string> App_ServiciosBBAsync(string Fecha, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_DisponibilidadServiciosBB", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.Asesores[] App_DisponibilidadServiciosBB(string Fecha, int idSubTipoReserva, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_DisponibilidadServiciosBB", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.Asesores[]> App_DisponibilidadServiciosBBAsync(string Fecha, int idSubTipoReserva, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_Turnos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string App_Turnos(string Fecha, string pToken, int idTipoReserva, int idSubTipoReserva);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_Turnos", ReplyAction="*")]
        System.Threading.Tasks.Task<string> App_TurnosAsync(string Fecha, string pToken, int idTipoReserva, int idSubTipoReserva);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_Turnos2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string App_Turnos2(string Fecha, string pToken, int idTipoReserva, int idSubTipoReserva);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_Turnos2", ReplyAction="*")]
        System.Threading.Tasks.Task<string> App_Turnos2Async(string Fecha, string pToken, int idTipoReserva, int idSubTipoReserva);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_GenerarReserva", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOutReserva App_GenerarReserva(string Fecha, int idTurno, int idUbicacion, string idAsesor, string pToken, int idTipoReserva, int idSubTipoReserva);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_GenerarReserva", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOutReserva> App_GenerarReservaAsync(string Fecha, int idTurno, int idUbicacion, string idAsesor, string pToken, int idTipoReserva, int idSubTipoReserva);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_GenerarReservaPaginaWeb", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOutReserva App_GenerarReservaPaginaWeb(string Fecha, int idTurno, int idUbicacion, string idAsesor, string pToken, int idTipoReserva, int idSubTipoReserva);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_GenerarReservaPaginaWeb", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOutReserva> App_GenerarReservaPaginaWebAsync(string Fecha, int idTurno, int idUbicacion, string idAsesor, string pToken, int idTipoReserva, int idSubTipoReserva);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Prueba", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut Prueba(bool pTipo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Prueba", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut> PruebaAsync(bool pTipo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_EliminarReserva", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut App_EliminarReserva(string pToken, int idTipoReserva, int idReserva);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_EliminarReserva", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut> App_EliminarReservaAsync(string pToken, int idTipoReserva, int idReserva);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_AsistentesDisponibles", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string App_AsistentesDisponibles(int idReserva, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_AsistentesDisponibles", ReplyAction="*")]
        System.Threading.Tasks.Task<string> App_AsistentesDisponiblesAsync(int idReserva, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarCarnet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string App_ConsultarCarnet(string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarCarnet", ReplyAction="*")]
        System.Threading.Tasks.Task<string> App_ConsultarCarnetAsync(string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_AgregarAsistenteAReserva", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut App_AgregarAsistenteAReserva(int idReserva, int idAsistente, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_AgregarAsistenteAReserva", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut> App_AgregarAsistenteAReservaAsync(int idReserva, int idAsistente, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_AgregarAsistenteAReserva2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut App_AgregarAsistenteAReserva2(int idReserva, int idAsistente, string pToken, int idTipoAsistente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_AgregarAsistenteAReserva2", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut> App_AgregarAsistenteAReserva2Async(int idReserva, int idAsistente, string pToken, int idTipoAsistente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarRedes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string App_ConsultarRedes(string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarRedes", ReplyAction="*")]
        System.Threading.Tasks.Task<string> App_ConsultarRedesAsync(string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarNoticias", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.Categorias[] App_ConsultarNoticias(string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarNoticias", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.Categorias[]> App_ConsultarNoticiasAsync(string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarPublicaciones", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.CategoriasPublicaciones[] App_ConsultarPublicaciones(string tipoPublicacion, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarPublicaciones", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.CategoriasPublicaciones[]> App_ConsultarPublicacionesAsync(string tipoPublicacion, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarDashboard2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.DashboardOut App_ConsultarDashboard2(string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarDashboard2", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.DashboardOut> App_ConsultarDashboard2Async(string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarDashboard", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.DashboardOut App_ConsultarDashboard(string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarDashboard", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.DashboardOut> App_ConsultarDashboardAsync(string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarBanners", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.Banners[] App_ConsultarBanners(string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarBanners", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.Banners[]> App_ConsultarBannersAsync(string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_AmpliacionNoticia", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string App_AmpliacionNoticia(int idNoticia, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_AmpliacionNoticia", ReplyAction="*")]
        System.Threading.Tasks.Task<string> App_AmpliacionNoticiaAsync(int idNoticia, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarPerfil", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.ConsultarPerfilOut App_ConsultarPerfil(string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarPerfil", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.ConsultarPerfilOut> App_ConsultarPerfilAsync(string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ActualizarPerfil", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut App_ActualizarPerfil(NorriVo.Core.wsServicio_InicioSesion_CountryClub.Perfil pPerfil, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ActualizarPerfil", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut> App_ActualizarPerfilAsync(NorriVo.Core.wsServicio_InicioSesion_CountryClub.Perfil pPerfil, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarTerminosCondiciones", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string App_ConsultarTerminosCondiciones();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarTerminosCondiciones", ReplyAction="*")]
        System.Threading.Tasks.Task<string> App_ConsultarTerminosCondicionesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarTerminosCondicionesDirectorio", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string App_ConsultarTerminosCondicionesDirectorio();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarTerminosCondicionesDirectorio", ReplyAction="*")]
        System.Threading.Tasks.Task<string> App_ConsultarTerminosCondicionesDirectorioAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarEstadoUsuario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.ConsultarEstadoUsuarioOut App_ConsultarEstadoUsuario(string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarEstadoUsuario", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.ConsultarEstadoUsuarioOut> App_ConsultarEstadoUsuarioAsync(string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ActualizarEstadoUsuario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut App_ActualizarEstadoUsuario(bool terminosaceptados, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ActualizarEstadoUsuario", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut> App_ActualizarEstadoUsuarioAsync(bool terminosaceptados, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_NotificacionesPendientes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.NotificacionPush[] App_NotificacionesPendientes(string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_NotificacionesPendientes", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.NotificacionPush[]> App_NotificacionesPendientesAsync(string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_PushPendientes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.NotificacionPush[] App_PushPendientes(string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_PushPendientes", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.NotificacionPush[]> App_PushPendientesAsync(string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_NotificacionEnviada", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut App_NotificacionEnviada(int idNotificacion, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_NotificacionEnviada", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut> App_NotificacionEnviadaAsync(int idNotificacion, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ActualizarFotoPerfil", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut App_ActualizarFotoPerfil(int Foto, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ActualizarFotoPerfil", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut> App_ActualizarFotoPerfilAsync(int Foto, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_DisponibilidadZonaInteractiva", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.Puestos[] App_DisponibilidadZonaInteractiva(string pToken, string fecha, string horainicial, string horafinal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_DisponibilidadZonaInteractiva", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.Puestos[]> App_DisponibilidadZonaInteractivaAsync(string pToken, string fecha, string horainicial, string horafinal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_DisponibilidadZonaInteractiva2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.Puestos2[] App_DisponibilidadZonaInteractiva2(string pToken, string fecha, string horainicial, string horafinal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_DisponibilidadZonaInteractiva2", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.Puestos2[]> App_DisponibilidadZonaInteractiva2Async(string pToken, string fecha, string horainicial, string horafinal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_DisponibilidadZonaInteractiva3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.Puestos2[] App_DisponibilidadZonaInteractiva3(string pToken, string fecha, string horainicial, string horafinal, int pTipoEspacio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_DisponibilidadZonaInteractiva3", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.Puestos2[]> App_DisponibilidadZonaInteractiva3Async(string pToken, string fecha, string horainicial, string horafinal, int pTipoEspacio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_LiquidarZonaInteractiva", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.PuestoValor[] App_LiquidarZonaInteractiva(string pToken, string fecha, string horainicial, string horafinal, NorriVo.Core.wsServicio_InicioSesion_CountryClub.Puestos[] puestos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_LiquidarZonaInteractiva", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.PuestoValor[]> App_LiquidarZonaInteractivaAsync(string pToken, string fecha, string horainicial, string horafinal, NorriVo.Core.wsServicio_InicioSesion_CountryClub.Puestos[] puestos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Llamador_GuardarLlamado", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Llamador_GuardarLlamado(int pEspacio, int pTipoRequerimiento, string pComentario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Llamador_GuardarLlamado", ReplyAction="*")]
        System.Threading.Tasks.Task<string> Llamador_GuardarLlamadoAsync(int pEspacio, int pTipoRequerimiento, string pComentario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Llamador_GuardarLlamadoUID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Llamador_GuardarLlamadoUID(string pUID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Llamador_GuardarLlamadoUID", ReplyAction="*")]
        System.Threading.Tasks.Task<string> Llamador_GuardarLlamadoUIDAsync(string pUID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Llamador_CancelarLlamado", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Llamador_CancelarLlamado(int pEspacio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Llamador_CancelarLlamado", ReplyAction="*")]
        System.Threading.Tasks.Task<string> Llamador_CancelarLlamadoAsync(int pEspacio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_GenerarReservaZonaInteractiva", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.PuestosReserva[] App_GenerarReservaZonaInteractiva(string pToken, string fecha, string horainicial, string horafinal, NorriVo.Core.wsServicio_InicioSesion_CountryClub.Puestos[] puestos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_GenerarReservaZonaInteractiva", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.PuestosReserva[]> App_GenerarReservaZonaInteractivaAsync(string pToken, string fecha, string horainicial, string horafinal, NorriVo.Core.wsServicio_InicioSesion_CountryClub.Puestos[] puestos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_GenerarReservaZonaInteractivaPaginaWeb", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.PuestosReserva[] App_GenerarReservaZonaInteractivaPaginaWeb(string pToken, string fecha, string horainicial, string horafinal, NorriVo.Core.wsServicio_InicioSesion_CountryClub.Puestos[] puestos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_GenerarReservaZonaInteractivaPaginaWeb", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.PuestosReserva[]> App_GenerarReservaZonaInteractivaPaginaWebAsync(string pToken, string fecha, string horainicial, string horafinal, NorriVo.Core.wsServicio_InicioSesion_CountryClub.Puestos[] puestos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_GenerarReservaZonaInteractivaPrueba", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.PuestosReserva[] App_GenerarReservaZonaInteractivaPrueba(string pToken, string fecha, string horainicial, string horafinal, int puestoid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_GenerarReservaZonaInteractivaPrueba", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.PuestosReserva[]> App_GenerarReservaZonaInteractivaPruebaAsync(string pToken, string fecha, string horainicial, string horafinal, int puestoid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarDirectorioInteraccion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.EmpresaDirectorio[] App_ConsultarDirectorioInteraccion(string nombreEmpresa, int codigoSectorEconomico, string nombreContacto, bool emprendedor, string pToken, bool misEmpresas);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarDirectorioInteraccion", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.EmpresaDirectorio[]> App_ConsultarDirectorioInteraccionAsync(string nombreEmpresa, int codigoSectorEconomico, string nombreContacto, bool emprendedor, string pToken, bool misEmpresas);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_GuardarEmpresaDirectorio", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut App_GuardarEmpresaDirectorio(NorriVo.Core.wsServicio_InicioSesion_CountryClub.EmpresaDirectorio empresa, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_GuardarEmpresaDirectorio", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut> App_GuardarEmpresaDirectorioAsync(NorriVo.Core.wsServicio_InicioSesion_CountryClub.EmpresaDirectorio empresa, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_EliminarEmpresaDirectorio", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut App_EliminarEmpresaDirectorio(int codigoEmpresa, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_EliminarEmpresaDirectorio", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut> App_EliminarEmpresaDirectorioAsync(int codigoEmpresa, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarReservas2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.ReservasNuevo[] App_ConsultarReservas2(string fechainicial, string fechafinal, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarReservas2", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.ReservasNuevo[]> App_ConsultarReservas2Async(string fechainicial, string fechafinal, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarReservasDetallada", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.ReservasDetallada[] App_ConsultarReservasDetallada(string fechainicial, string fechafinal, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarReservasDetallada", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.ReservasDetallada[]> App_ConsultarReservasDetalladaAsync(string fechainicial, string fechafinal, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarSectoresEconomicos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string App_ConsultarSectoresEconomicos(string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarSectoresEconomicos", ReplyAction="*")]
        System.Threading.Tasks.Task<string> App_ConsultarSectoresEconomicosAsync(string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarConsumos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.ConsultarConsumosOut App_ConsultarConsumos(string numeroConsumo, string fechaInicial, string fechaFinal, int pagina, bool familiares, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarConsumos", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.ConsultarConsumosOut> App_ConsultarConsumosAsync(string numeroConsumo, string fechaInicial, string fechaFinal, int pagina, bool familiares, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarMesasAbiertas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.ConsumoMesa[] App_ConsultarMesasAbiertas(string pToken, bool familiares, int codigoMesa, int sala);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarMesasAbiertas", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.ConsumoMesa[]> App_ConsultarMesasAbiertasAsync(string pToken, bool familiares, int codigoMesa, int sala);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_CalificarServicio", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut App_CalificarServicio(int codigoConsumo, int calificacion, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_CalificarServicio", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut> App_CalificarServicioAsync(int codigoConsumo, int calificacion, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_PagarMesaAbierta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaPago App_PagarMesaAbierta(int mesa, int sala, int codCliente, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_PagarMesaAbierta", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaPago> App_PagarMesaAbiertaAsync(int mesa, int sala, int codCliente, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarFormularios", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.Formulario[] App_ConsultarFormularios(string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarFormularios", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.Formulario[]> App_ConsultarFormulariosAsync(string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarFormulariosNOSOCIOS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.Formulario[] App_ConsultarFormulariosNOSOCIOS();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarFormulariosNOSOCIOS", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.Formulario[]> App_ConsultarFormulariosNOSOCIOSAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarFormulariosTodos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.Formulario2[] App_ConsultarFormulariosTodos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_ConsultarFormulariosTodos", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.Formulario2[]> App_ConsultarFormulariosTodosAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_AmpliarFormulario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.AmpliarFormularioOUT App_AmpliarFormulario(int codigoFormulario, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_AmpliarFormulario", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.AmpliarFormularioOUT> App_AmpliarFormularioAsync(int codigoFormulario, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_AmpliarFormulario2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.AmpliarFormularioOUT2 App_AmpliarFormulario2(int codigoFormulario, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_AmpliarFormulario2", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.AmpliarFormularioOUT2> App_AmpliarFormulario2Async(int codigoFormulario, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_AmpliarFormulario2NoSocios", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.AmpliarFormularioOUT2 App_AmpliarFormulario2NoSocios(int codigoFormulario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_AmpliarFormulario2NoSocios", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.AmpliarFormularioOUT2> App_AmpliarFormulario2NoSociosAsync(int codigoFormulario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_DiligenciarFormulario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut App_DiligenciarFormulario(int codigoFormulario, NorriVo.Core.wsServicio_InicioSesion_CountryClub.CampoDiligenciado[] camposDiligenciados, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_DiligenciarFormulario", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut> App_DiligenciarFormularioAsync(int codigoFormulario, NorriVo.Core.wsServicio_InicioSesion_CountryClub.CampoDiligenciado[] camposDiligenciados, string pToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_DiligenciarFormularioNoSocios", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut App_DiligenciarFormularioNoSocios(int codigoFormulario, NorriVo.Core.wsServicio_InicioSesion_CountryClub.CampoDiligenciado[] camposDiligenciados);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_DiligenciarFormularioNoSocios", ReplyAction="*")]
        System.Threading.Tasks.Task<NorriVo.Core.wsServicio_InicioSesion_CountryClub.RespuestaOut> App_DiligenciarFormularioNoSociosAsync(int codigoFormulario, NorriVo.Core.wsServicio_InicioSesion_CountryClub.CampoDiligenciado[] camposDiligenciados);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_AutenticarUserRest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string App_AutenticarUserRest(string user, string pwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/App_AutenticarUserRest", ReplyAction="*")]
        System.Threading.Tasks.Task<string> App_AutenticarUserRestAsync(string user, string pwd);
    }
}
