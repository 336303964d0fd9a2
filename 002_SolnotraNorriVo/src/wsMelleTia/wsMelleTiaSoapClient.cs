namespace Solnotra.NorriVo.wsMelleTia {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class wsMelleTiaSoapClient : System.ServiceModel.ClientBase<wsMelleTiaSoap>, wsMelleTiaSoap {
        
        public wsMelleTiaSoapClient() {
        }
        
        public wsMelleTiaSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public wsMelleTiaSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public wsMelleTiaSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public wsMelleTiaSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public System.Data.DataTable ConexionPorEmpresaAplicacion(int intIdEmpresa, int intIdAplicacion, string strToken) {
            return base.Channel.ConexionPorEmpresaAplicacion(intIdEmpresa, intIdAplicacion, strToken);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ConexionPorEmpresaAplicacionAsync(int intIdEmpresa, int intIdAplicacion, string strToken) {
            return base.Channel.ConexionPorEmpresaAplicacionAsync(intIdEmpresa, intIdAplicacion, strToken);
        }
        
        public System.Data.DataTable ProbarConexion(string strConexion) {
            return base.Channel.ProbarConexion(strConexion);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ProbarConexionAsync(string strConexion) {
            return base.Channel.ProbarConexionAsync(strConexion);
        }
        
        public System.Data.DataTable PermisosPorUsuario(string intIdUsuario) {
            return base.Channel.PermisosPorUsuario(intIdUsuario);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> PermisosPorUsuarioAsync(string intIdUsuario) {
            return base.Channel.PermisosPorUsuarioAsync(intIdUsuario);
        }
        
        public System.Data.DataTable GuardarUsuarioCliente(string intIdEmpresa, string intIdRol, string strNombreUsuario, string strCedula, string strNombres, string strApellidos, string bitGenero, string strClave, string strCorreo, string inIdtEstado) {
            return base.Channel.GuardarUsuarioCliente(intIdEmpresa, intIdRol, strNombreUsuario, strCedula, strNombres, strApellidos, bitGenero, strClave, strCorreo, inIdtEstado);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> GuardarUsuarioClienteAsync(string intIdEmpresa, string intIdRol, string strNombreUsuario, string strCedula, string strNombres, string strApellidos, string bitGenero, string strClave, string strCorreo, string inIdtEstado) {
            return base.Channel.GuardarUsuarioClienteAsync(intIdEmpresa, intIdRol, strNombreUsuario, strCedula, strNombres, strApellidos, bitGenero, strClave, strCorreo, inIdtEstado);
        }
        
        public System.Data.DataTable ValidarLogueoClientes(string strCedula, string strClave) {
            return base.Channel.ValidarLogueoClientes(strCedula, strClave);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ValidarLogueoClientesAsync(string strCedula, string strClave) {
            return base.Channel.ValidarLogueoClientesAsync(strCedula, strClave);
        }
        
        public System.Data.DataTable ValidarLogueoClientesPorEmpresa(string strCedula, string strClave, int idEmpresa) {
            return base.Channel.ValidarLogueoClientesPorEmpresa(strCedula, strClave, idEmpresa);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ValidarLogueoClientesPorEmpresaAsync(string strCedula, string strClave, int idEmpresa) {
            return base.Channel.ValidarLogueoClientesPorEmpresaAsync(strCedula, strClave, idEmpresa);
        }
        
        public System.Data.DataTable ValidarLogueoUsuarioPorEmpresa(string strUsuario, string strClave, int idEmpresa) {
            return base.Channel.ValidarLogueoUsuarioPorEmpresa(strUsuario, strClave, idEmpresa);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ValidarLogueoUsuarioPorEmpresaAsync(string strUsuario, string strClave, int idEmpresa) {
            return base.Channel.ValidarLogueoUsuarioPorEmpresaAsync(strUsuario, strClave, idEmpresa);
        }
        
        public System.Data.DataTable ValidarLogueoUsuarioSinEmpresa(string strUsuario, string strClave) {
            return base.Channel.ValidarLogueoUsuarioSinEmpresa(strUsuario, strClave);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ValidarLogueoUsuarioSinEmpresaAsync(string strUsuario, string strClave) {
            return base.Channel.ValidarLogueoUsuarioSinEmpresaAsync(strUsuario, strClave);
        }
        
        public System.Data.DataTable CambiarClaveUsuariosClientes(string strCedula, string strNuevaClave) {
            return base.Channel.CambiarClaveUsuariosClientes(strCedula, strNuevaClave);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> CambiarClaveUsuariosClientesAsync(string strCedula, string strNuevaClave) {
            return base.Channel.CambiarClaveUsuariosClientesAsync(strCedula, strNuevaClave);
        }
        
        public System.Data.DataTable InformacionEmpresas(string intIdEmpresa) {
            return base.Channel.InformacionEmpresas(intIdEmpresa);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> InformacionEmpresasAsync(string intIdEmpresa) {
            return base.Channel.InformacionEmpresasAsync(intIdEmpresa);
        }
        
        public System.Data.DataTable CrearEmpresa(System.Data.DataTable Empresa) {
            return base.Channel.CrearEmpresa(Empresa);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> CrearEmpresaAsync(System.Data.DataTable Empresa) {
            return base.Channel.CrearEmpresaAsync(Empresa);
        }
        
        public System.Data.DataTable ActualizarEmpresa(System.Data.DataTable Empresa) {
            return base.Channel.ActualizarEmpresa(Empresa);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ActualizarEmpresaAsync(System.Data.DataTable Empresa) {
            return base.Channel.ActualizarEmpresaAsync(Empresa);
        }
        
        public System.Data.DataTable EmpresaPlanActivoVigente(string intIdEmpresa) {
            return base.Channel.EmpresaPlanActivoVigente(intIdEmpresa);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> EmpresaPlanActivoVigenteAsync(string intIdEmpresa) {
            return base.Channel.EmpresaPlanActivoVigenteAsync(intIdEmpresa);
        }
        
        public System.Data.DataTable ConsultarMunicipiosSinReplicarTSW(string strConexion) {
            return base.Channel.ConsultarMunicipiosSinReplicarTSW(strConexion);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ConsultarMunicipiosSinReplicarTSWAsync(string strConexion) {
            return base.Channel.ConsultarMunicipiosSinReplicarTSWAsync(strConexion);
        }
        
        public bool ActualizarMunicipiosActualizados(string strConexion, int intIdMunicipio) {
            return base.Channel.ActualizarMunicipiosActualizados(strConexion, intIdMunicipio);
        }
        
        public System.Threading.Tasks.Task<bool> ActualizarMunicipiosActualizadosAsync(string strConexion, int intIdMunicipio) {
            return base.Channel.ActualizarMunicipiosActualizadosAsync(strConexion, intIdMunicipio);
        }
        
        public System.Data.DataTable ConsultarConfiguracionTSW(string strConexion) {
            return base.Channel.ConsultarConfiguracionTSW(strConexion);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ConsultarConfiguracionTSWAsync(string strConexion) {
            return base.Channel.ConsultarConfiguracionTSWAsync(strConexion);
        }
        
        public System.Data.DataTable ConsultarConfiguracionTSWById(string strConexion, int intIdConfiguracion) {
            return base.Channel.ConsultarConfiguracionTSWById(strConexion, intIdConfiguracion);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ConsultarConfiguracionTSWByIdAsync(string strConexion, int intIdConfiguracion) {
            return base.Channel.ConsultarConfiguracionTSWByIdAsync(strConexion, intIdConfiguracion);
        }
        
        public System.Data.DataTable ConsultarRegistosporReplicar(string strConexion) {
            return base.Channel.ConsultarRegistosporReplicar(strConexion);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ConsultarRegistosporReplicarAsync(string strConexion) {
            return base.Channel.ConsultarRegistosporReplicarAsync(strConexion);
        }
        
        public System.Data.DataTable ActualizarRegistosporReplicar(string strConexion, int intIdTurnoProgramado) {
            return base.Channel.ActualizarRegistosporReplicar(strConexion, intIdTurnoProgramado);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ActualizarRegistosporReplicarAsync(string strConexion, int intIdTurnoProgramado) {
            return base.Channel.ActualizarRegistosporReplicarAsync(strConexion, intIdTurnoProgramado);
        }
        
        public System.Data.DataTable ConsultarRegistosporReplicarAusentismos(string strConexion) {
            return base.Channel.ConsultarRegistosporReplicarAusentismos(strConexion);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ConsultarRegistosporReplicarAusentismosAsync(string strConexion) {
            return base.Channel.ConsultarRegistosporReplicarAusentismosAsync(strConexion);
        }
        
        public System.Data.DataTable ActualizarRegistosAusentismos(string strConexion, int intIdAusentismo) {
            return base.Channel.ActualizarRegistosAusentismos(strConexion, intIdAusentismo);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ActualizarRegistosAusentismosAsync(string strConexion, int intIdAusentismo) {
            return base.Channel.ActualizarRegistosAusentismosAsync(strConexion, intIdAusentismo);
        }
        
        public System.Data.DataTable ListarEmpleadoPorIdTerminal(long intIdEmpleadoTerminal, string strConexion) {
            return base.Channel.ListarEmpleadoPorIdTerminal(intIdEmpleadoTerminal, strConexion);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ListarEmpleadoPorIdTerminalAsync(long intIdEmpleadoTerminal, string strConexion) {
            return base.Channel.ListarEmpleadoPorIdTerminalAsync(intIdEmpleadoTerminal, strConexion);
        }
        
        public System.Data.DataTable ListarTerminalesPorIdEmpleadoTerminalTSW(long intIdEmpleadoTerminal, string strConexion) {
            return base.Channel.ListarTerminalesPorIdEmpleadoTerminalTSW(intIdEmpleadoTerminal, strConexion);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ListarTerminalesPorIdEmpleadoTerminalTSWAsync(long intIdEmpleadoTerminal, string strConexion) {
            return base.Channel.ListarTerminalesPorIdEmpleadoTerminalTSWAsync(intIdEmpleadoTerminal, strConexion);
        }
        
        public System.Data.DataTable ConsultarInactivosFechaModificacionTSW(System.DateTime dtmFecha, string strConexion) {
            return base.Channel.ConsultarInactivosFechaModificacionTSW(dtmFecha, strConexion);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ConsultarInactivosFechaModificacionTSWAsync(System.DateTime dtmFecha, string strConexion) {
            return base.Channel.ConsultarInactivosFechaModificacionTSWAsync(dtmFecha, strConexion);
        }
        
        public System.Data.DataTable ValidarMarcacionesTSW(long intIdEmpleadoTerminal, System.DateTime dtmFecha, string strConexion) {
            return base.Channel.ValidarMarcacionesTSW(intIdEmpleadoTerminal, dtmFecha, strConexion);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ValidarMarcacionesTSWAsync(long intIdEmpleadoTerminal, System.DateTime dtmFecha, string strConexion) {
            return base.Channel.ValidarMarcacionesTSWAsync(intIdEmpleadoTerminal, dtmFecha, strConexion);
        }
        
        public bool GuardarMarcacionTSW(long intIdEmpleadoTerminal, System.DateTime dtmFecha, int intIdTipoMarcacion, string strIp, string strConexion) {
            return base.Channel.GuardarMarcacionTSW(intIdEmpleadoTerminal, dtmFecha, intIdTipoMarcacion, strIp, strConexion);
        }
        
        public System.Threading.Tasks.Task<bool> GuardarMarcacionTSWAsync(long intIdEmpleadoTerminal, System.DateTime dtmFecha, int intIdTipoMarcacion, string strIp, string strConexion) {
            return base.Channel.GuardarMarcacionTSWAsync(intIdEmpleadoTerminal, dtmFecha, intIdTipoMarcacion, strIp, strConexion);
        }
        
        public bool ActualizarMarcacionesTSW(string strConexion) {
            return base.Channel.ActualizarMarcacionesTSW(strConexion);
        }
        
        public System.Threading.Tasks.Task<bool> ActualizarMarcacionesTSWAsync(string strConexion) {
            return base.Channel.ActualizarMarcacionesTSWAsync(strConexion);
        }
        
        public System.Data.DataTable ConsultarEmpleadoPorIndentificacionTWS(string strIdentificacion, string strConexion) {
            return base.Channel.ConsultarEmpleadoPorIndentificacionTWS(strIdentificacion, strConexion);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ConsultarEmpleadoPorIndentificacionTWSAsync(string strIdentificacion, string strConexion) {
            return base.Channel.ConsultarEmpleadoPorIndentificacionTWSAsync(strIdentificacion, strConexion);
        }
        
        public bool IngresarEmpleadosTSN(string strConexion, int intIdEmpresa, int intIdAplicacion, string strpkIdentificacion, int intfkTipoIdentificacion, string strNombres, string strPrimerApellido, string strSegundoApellido, int intfkSexo, string strCodigo, int intCodigoTerminal, System.DateTime fechaNacimiento, string strDireccion, string strTelefono, string strCelular, string strFax, string strEmail, System.DateTime dtmFechaIngreso, float fltSueldo, int intfkSucursalEmpresa, string strfkCentroCostos, bool bitEstado, bool bitPermitiringresoSinhuella, System.DateTime fechaModificado, string strUsuarioModificado, string strfkIdDependencias, string strObservaciones, bool bitAdministrativo, string strfkCiudad, string strfkIdTipoContrato, int intCodigoSucursalEmpleado, int intCodigoTurnoEmpleado) {
            return base.Channel.IngresarEmpleadosTSN(strConexion, intIdEmpresa, intIdAplicacion, strpkIdentificacion, intfkTipoIdentificacion, strNombres, strPrimerApellido, strSegundoApellido, intfkSexo, strCodigo, intCodigoTerminal, fechaNacimiento, strDireccion, strTelefono, strCelular, strFax, strEmail, dtmFechaIngreso, fltSueldo, intfkSucursalEmpresa, strfkCentroCostos, bitEstado, bitPermitiringresoSinhuella, fechaModificado, strUsuarioModificado, strfkIdDependencias, strObservaciones, bitAdministrativo, strfkCiudad, strfkIdTipoContrato, intCodigoSucursalEmpleado, intCodigoTurnoEmpleado);
        }
        
        public System.Threading.Tasks.Task<bool> IngresarEmpleadosTSNAsync(string strConexion, int intIdEmpresa, int intIdAplicacion, string strpkIdentificacion, int intfkTipoIdentificacion, string strNombres, string strPrimerApellido, string strSegundoApellido, int intfkSexo, string strCodigo, int intCodigoTerminal, System.DateTime fechaNacimiento, string strDireccion, string strTelefono, string strCelular, string strFax, string strEmail, System.DateTime dtmFechaIngreso, float fltSueldo, int intfkSucursalEmpresa, string strfkCentroCostos, bool bitEstado, bool bitPermitiringresoSinhuella, System.DateTime fechaModificado, string strUsuarioModificado, string strfkIdDependencias, string strObservaciones, bool bitAdministrativo, string strfkCiudad, string strfkIdTipoContrato, int intCodigoSucursalEmpleado, int intCodigoTurnoEmpleado) {
            return base.Channel.IngresarEmpleadosTSNAsync(strConexion, intIdEmpresa, intIdAplicacion, strpkIdentificacion, intfkTipoIdentificacion, strNombres, strPrimerApellido, strSegundoApellido, intfkSexo, strCodigo, intCodigoTerminal, fechaNacimiento, strDireccion, strTelefono, strCelular, strFax, strEmail, dtmFechaIngreso, fltSueldo, intfkSucursalEmpresa, strfkCentroCostos, bitEstado, bitPermitiringresoSinhuella, fechaModificado, strUsuarioModificado, strfkIdDependencias, strObservaciones, bitAdministrativo, strfkCiudad, strfkIdTipoContrato, intCodigoSucursalEmpleado, intCodigoTurnoEmpleado);
        }
        
        public bool BorradoEmpleadosTSN(string strConexion) {
            return base.Channel.BorradoEmpleadosTSN(strConexion);
        }
        
        public System.Threading.Tasks.Task<bool> BorradoEmpleadosTSNAsync(string strConexion) {
            return base.Channel.BorradoEmpleadosTSNAsync(strConexion);
        }
        
        public bool BorrarClienteSYLATO(string Identificacion, int IdEmpresa) {
            return base.Channel.BorrarClienteSYLATO(Identificacion, IdEmpresa);
        }
        
        public System.Threading.Tasks.Task<bool> BorrarClienteSYLATOAsync(string Identificacion, int IdEmpresa) {
            return base.Channel.BorrarClienteSYLATOAsync(Identificacion, IdEmpresa);
        }
        
        public bool ActualizarEjecucion(string strConexion) {
            return base.Channel.ActualizarEjecucion(strConexion);
        }
        
        public System.Threading.Tasks.Task<bool> ActualizarEjecucionAsync(string strConexion) {
            return base.Channel.ActualizarEjecucionAsync(strConexion);
        }
        
        public System.Data.DataTable ConsultarEmpleadosFaltantesSede(string strConexion, string sedeActual) {
            return base.Channel.ConsultarEmpleadosFaltantesSede(strConexion, sedeActual);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ConsultarEmpleadosFaltantesSedeAsync(string strConexion, string sedeActual) {
            return base.Channel.ConsultarEmpleadosFaltantesSedeAsync(strConexion, sedeActual);
        }
        
        public System.Data.DataTable ConsultarEmpleadosFaltantes(string strConexion) {
            return base.Channel.ConsultarEmpleadosFaltantes(strConexion);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ConsultarEmpleadosFaltantesAsync(string strConexion) {
            return base.Channel.ConsultarEmpleadosFaltantesAsync(strConexion);
        }
        
        public bool ActualizarEmpleadosReplicadosSede(string strConexion, string Identificacion, string sedeActual) {
            return base.Channel.ActualizarEmpleadosReplicadosSede(strConexion, Identificacion, sedeActual);
        }
        
        public System.Threading.Tasks.Task<bool> ActualizarEmpleadosReplicadosSedeAsync(string strConexion, string Identificacion, string sedeActual) {
            return base.Channel.ActualizarEmpleadosReplicadosSedeAsync(strConexion, Identificacion, sedeActual);
        }
        
        public System.Data.DataTable ConsultarZonaEmpleadoPorIdenTSW(string strConexion, string strIdentificacion) {
            return base.Channel.ConsultarZonaEmpleadoPorIdenTSW(strConexion, strIdentificacion);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ConsultarZonaEmpleadoPorIdenTSWAsync(string strConexion, string strIdentificacion) {
            return base.Channel.ConsultarZonaEmpleadoPorIdenTSWAsync(strConexion, strIdentificacion);
        }
        
        public System.Data.DataTable ConsultarHuellasPorIdEmpleadoTSW(string strConexion, int intIdEmpleado) {
            return base.Channel.ConsultarHuellasPorIdEmpleadoTSW(strConexion, intIdEmpleado);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ConsultarHuellasPorIdEmpleadoTSWAsync(string strConexion, int intIdEmpleado) {
            return base.Channel.ConsultarHuellasPorIdEmpleadoTSWAsync(strConexion, intIdEmpleado);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GuardarHuellaTSWResponse wsMelleTiaSoap.GuardarHuellaTSW(GuardarHuellaTSWRequest request) {
            return base.Channel.GuardarHuellaTSW(request);
        }
        
        public bool GuardarHuellaTSW(string strConexion, int intIdEmpleado, byte[] binHuella, int ptjCalidad, int intDedo) {
            GuardarHuellaTSWRequest inValue = new GuardarHuellaTSWRequest();
            inValue.strConexion = strConexion;
            inValue.intIdEmpleado = intIdEmpleado;
            inValue.binHuella = binHuella;
            inValue.ptjCalidad = ptjCalidad;
            inValue.intDedo = intDedo;
            GuardarHuellaTSWResponse retVal = ((wsMelleTiaSoap)(this)).GuardarHuellaTSW(inValue);
            return retVal.GuardarHuellaTSWResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GuardarHuellaTSWResponse> wsMelleTiaSoap.GuardarHuellaTSWAsync(GuardarHuellaTSWRequest request) {
            return base.Channel.GuardarHuellaTSWAsync(request);
        }
        
        public System.Threading.Tasks.Task<GuardarHuellaTSWResponse> GuardarHuellaTSWAsync(string strConexion, int intIdEmpleado, byte[] binHuella, int ptjCalidad, int intDedo) {
            GuardarHuellaTSWRequest inValue = new GuardarHuellaTSWRequest();
            inValue.strConexion = strConexion;
            inValue.intIdEmpleado = intIdEmpleado;
            inValue.binHuella = binHuella;
            inValue.ptjCalidad = ptjCalidad;
            inValue.intDedo = intDedo;
            return ((wsMelleTiaSoap)(this)).GuardarHuellaTSWAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ActualizarHuellaTSWResponse wsMelleTiaSoap.ActualizarHuellaTSW(ActualizarHuellaTSWRequest request) {
            return base.Channel.ActualizarHuellaTSW(request);
        }
        
        public bool ActualizarHuellaTSW(string strConexion, int intIdEmpleado, byte[] binHuella, int ptjCalidad, int intDedo) {
            ActualizarHuellaTSWRequest inValue = new ActualizarHuellaTSWRequest();
            inValue.strConexion = strConexion;
            inValue.intIdEmpleado = intIdEmpleado;
            inValue.binHuella = binHuella;
            inValue.ptjCalidad = ptjCalidad;
            inValue.intDedo = intDedo;
            ActualizarHuellaTSWResponse retVal = ((wsMelleTiaSoap)(this)).ActualizarHuellaTSW(inValue);
            return retVal.ActualizarHuellaTSWResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ActualizarHuellaTSWResponse> wsMelleTiaSoap.ActualizarHuellaTSWAsync(ActualizarHuellaTSWRequest request) {
            return base.Channel.ActualizarHuellaTSWAsync(request);
        }
        
        public System.Threading.Tasks.Task<ActualizarHuellaTSWResponse> ActualizarHuellaTSWAsync(string strConexion, int intIdEmpleado, byte[] binHuella, int ptjCalidad, int intDedo) {
            ActualizarHuellaTSWRequest inValue = new ActualizarHuellaTSWRequest();
            inValue.strConexion = strConexion;
            inValue.intIdEmpleado = intIdEmpleado;
            inValue.binHuella = binHuella;
            inValue.ptjCalidad = ptjCalidad;
            inValue.intDedo = intDedo;
            return ((wsMelleTiaSoap)(this)).ActualizarHuellaTSWAsync(inValue);
        }
        
        public System.Data.DataTable ConsultarTerminalesTSW(string strConexion) {
            return base.Channel.ConsultarTerminalesTSW(strConexion);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ConsultarTerminalesTSWAsync(string strConexion) {
            return base.Channel.ConsultarTerminalesTSWAsync(strConexion);
        }
        
        public System.Data.DataTable ConsultarTerminalesSinReplicarTSW(string strConexion) {
            return base.Channel.ConsultarTerminalesSinReplicarTSW(strConexion);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ConsultarTerminalesSinReplicarTSWAsync(string strConexion) {
            return base.Channel.ConsultarTerminalesSinReplicarTSWAsync(strConexion);
        }
        
        public bool ActualizarTerminalesActualizadas(string strConexion, int intIdTerminal) {
            return base.Channel.ActualizarTerminalesActualizadas(strConexion, intIdTerminal);
        }
        
        public System.Threading.Tasks.Task<bool> ActualizarTerminalesActualizadasAsync(string strConexion, int intIdTerminal) {
            return base.Channel.ActualizarTerminalesActualizadasAsync(strConexion, intIdTerminal);
        }
        
        public System.Data.DataTable ListarHuellasTSW(string strConexion) {
            return base.Channel.ListarHuellasTSW(strConexion);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ListarHuellasTSWAsync(string strConexion) {
            return base.Channel.ListarHuellasTSWAsync(strConexion);
        }
        
        public System.Data.DataTable ListaDePlanes() {
            return base.Channel.ListaDePlanes();
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ListaDePlanesAsync() {
            return base.Channel.ListaDePlanesAsync();
        }
        
        public bool subirCcDeSNaTSW(string strConexion, string strpkIdCentroCostos, string strCentroCostos, System.DateTime dtmFechaModificado, string strLoginModificado) {
            return base.Channel.subirCcDeSNaTSW(strConexion, strpkIdCentroCostos, strCentroCostos, dtmFechaModificado, strLoginModificado);
        }
        
        public System.Threading.Tasks.Task<bool> subirCcDeSNaTSWAsync(string strConexion, string strpkIdCentroCostos, string strCentroCostos, System.DateTime dtmFechaModificado, string strLoginModificado) {
            return base.Channel.subirCcDeSNaTSWAsync(strConexion, strpkIdCentroCostos, strCentroCostos, dtmFechaModificado, strLoginModificado);
        }
        
        public bool subirDependenciasDeSNaTSW(string strConexion, string strpkIdDependencias, string strDependencias, System.DateTime dtmFechaModificado, string strLoginModificado) {
            return base.Channel.subirDependenciasDeSNaTSW(strConexion, strpkIdDependencias, strDependencias, dtmFechaModificado, strLoginModificado);
        }
        
        public System.Threading.Tasks.Task<bool> subirDependenciasDeSNaTSWAsync(string strConexion, string strpkIdDependencias, string strDependencias, System.DateTime dtmFechaModificado, string strLoginModificado) {
            return base.Channel.subirDependenciasDeSNaTSWAsync(strConexion, strpkIdDependencias, strDependencias, dtmFechaModificado, strLoginModificado);
        }
        
        public bool subirSucursalesEmpresasDeSNaTSW(string strConexion, int intpkIdSucursalesEmpresas, string strSucursalEmpresa, System.DateTime dtmFechaModificado, string strLoginModificado) {
            return base.Channel.subirSucursalesEmpresasDeSNaTSW(strConexion, intpkIdSucursalesEmpresas, strSucursalEmpresa, dtmFechaModificado, strLoginModificado);
        }
        
        public System.Threading.Tasks.Task<bool> subirSucursalesEmpresasDeSNaTSWAsync(string strConexion, int intpkIdSucursalesEmpresas, string strSucursalEmpresa, System.DateTime dtmFechaModificado, string strLoginModificado) {
            return base.Channel.subirSucursalesEmpresasDeSNaTSWAsync(strConexion, intpkIdSucursalesEmpresas, strSucursalEmpresa, dtmFechaModificado, strLoginModificado);
        }
        
        public System.Data.DataTable ConsultarMenusEmpleados(int IdEmpresa) {
            return base.Channel.ConsultarMenusEmpleados(IdEmpresa);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ConsultarMenusEmpleadosAsync(int IdEmpresa) {
            return base.Channel.ConsultarMenusEmpleadosAsync(IdEmpresa);
        }
        
        public System.Data.DataTable ConsultarMenusEmpleadosByApp(int IdEmpresa, int idApp) {
            return base.Channel.ConsultarMenusEmpleadosByApp(IdEmpresa, idApp);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ConsultarMenusEmpleadosByAppAsync(int IdEmpresa, int idApp) {
            return base.Channel.ConsultarMenusEmpleadosByAppAsync(IdEmpresa, idApp);
        }
        
        public System.Data.DataTable ConsultarMenusClientes(int IdEmpresa) {
            return base.Channel.ConsultarMenusClientes(IdEmpresa);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ConsultarMenusClientesAsync(int IdEmpresa) {
            return base.Channel.ConsultarMenusClientesAsync(IdEmpresa);
        }
        
        public System.Data.DataTable ConsultarMenusClientesByApp(int IdEmpresa, int idApp) {
            return base.Channel.ConsultarMenusClientesByApp(IdEmpresa, idApp);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ConsultarMenusClientesByAppAsync(int IdEmpresa, int idApp) {
            return base.Channel.ConsultarMenusClientesByAppAsync(IdEmpresa, idApp);
        }
        
        public bool ConsultExistingMenu(int enterpriseId, string menuName) {
            return base.Channel.ConsultExistingMenu(enterpriseId, menuName);
        }
        
        public System.Threading.Tasks.Task<bool> ConsultExistingMenuAsync(int enterpriseId, string menuName) {
            return base.Channel.ConsultExistingMenuAsync(enterpriseId, menuName);
        }
        
        public System.Data.DataTable GetAllTutorialVideos() {
            return base.Channel.GetAllTutorialVideos();
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> GetAllTutorialVideosAsync() {
            return base.Channel.GetAllTutorialVideosAsync();
        }
        
        public System.Data.DataTable GetTutorialVideosByAppByForm(int applicationId, string formName, bool isNet) {
            return base.Channel.GetTutorialVideosByAppByForm(applicationId, formName, isNet);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> GetTutorialVideosByAppByFormAsync(int applicationId, string formName, bool isNet) {
            return base.Channel.GetTutorialVideosByAppByFormAsync(applicationId, formName, isNet);
        }
        
        public System.Data.DataTable ConsultarTodosLosUsuariosPoridEmpresa(int intfkIdEmpresa) {
            return base.Channel.ConsultarTodosLosUsuariosPoridEmpresa(intfkIdEmpresa);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ConsultarTodosLosUsuariosPoridEmpresaAsync(int intfkIdEmpresa) {
            return base.Channel.ConsultarTodosLosUsuariosPoridEmpresaAsync(intfkIdEmpresa);
        }
        
        public System.Data.DataTable getUsersByCompanyApplication(int companyID, int aplicationID) {
            return base.Channel.getUsersByCompanyApplication(companyID, aplicationID);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> getUsersByCompanyApplicationAsync(int companyID, int aplicationID) {
            return base.Channel.getUsersByCompanyApplicationAsync(companyID, aplicationID);
        }
        
        public System.Data.DataTable ConsultarDatosClientePorId(int idUsuario) {
            return base.Channel.ConsultarDatosClientePorId(idUsuario);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ConsultarDatosClientePorIdAsync(int idUsuario) {
            return base.Channel.ConsultarDatosClientePorIdAsync(idUsuario);
        }
        
        public System.Data.DataTable ConsultarDatosClientePorIdentificacion(string identificacion) {
            return base.Channel.ConsultarDatosClientePorIdentificacion(identificacion);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ConsultarDatosClientePorIdentificacionAsync(string identificacion) {
            return base.Channel.ConsultarDatosClientePorIdentificacionAsync(identificacion);
        }
        
        public bool CambiarEstadoUsuario(int idUsuario, int state) {
            return base.Channel.CambiarEstadoUsuario(idUsuario, state);
        }
        
        public System.Threading.Tasks.Task<bool> CambiarEstadoUsuarioAsync(int idUsuario, int state) {
            return base.Channel.CambiarEstadoUsuarioAsync(idUsuario, state);
        }
        
        public bool ActualizarUsuario(User objUser, string tipo) {
            return base.Channel.ActualizarUsuario(objUser, tipo);
        }
        
        public System.Threading.Tasks.Task<bool> ActualizarUsuarioAsync(User objUser, string tipo) {
            return base.Channel.ActualizarUsuarioAsync(objUser, tipo);
        }
        
        public System.Data.DataTable ConsultarUsuarioPoridEmpresa(int intfkIdEmpresa, string strCedula, string tipo) {
            return base.Channel.ConsultarUsuarioPoridEmpresa(intfkIdEmpresa, strCedula, tipo);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ConsultarUsuarioPoridEmpresaAsync(int intfkIdEmpresa, string strCedula, string tipo) {
            return base.Channel.ConsultarUsuarioPoridEmpresaAsync(intfkIdEmpresa, strCedula, tipo);
        }
        
        public System.Data.DataTable getUserByCompanyEmployeID(int intfkIdEmpresa, string strCedula, int aplicationID) {
            return base.Channel.getUserByCompanyEmployeID(intfkIdEmpresa, strCedula, aplicationID);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> getUserByCompanyEmployeIDAsync(int intfkIdEmpresa, string strCedula, int aplicationID) {
            return base.Channel.getUserByCompanyEmployeIDAsync(intfkIdEmpresa, strCedula, aplicationID);
        }
        
        public System.Data.DataTable consultaFormularioPerfiles(int IntpkIdRol, string tipo) {
            return base.Channel.consultaFormularioPerfiles(IntpkIdRol, tipo);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> consultaFormularioPerfilesAsync(int IntpkIdRol, string tipo) {
            return base.Channel.consultaFormularioPerfilesAsync(IntpkIdRol, tipo);
        }
        
        public bool ActGuardarPerfiles(Roles objRoles, string tipo) {
            return base.Channel.ActGuardarPerfiles(objRoles, tipo);
        }
        
        public System.Threading.Tasks.Task<bool> ActGuardarPerfilesAsync(Roles objRoles, string tipo) {
            return base.Channel.ActGuardarPerfilesAsync(objRoles, tipo);
        }
        
        public int ActGuardarPerfilesInt(Roles objRoles, string tipo) {
            return base.Channel.ActGuardarPerfilesInt(objRoles, tipo);
        }
        
        public System.Threading.Tasks.Task<int> ActGuardarPerfilesIntAsync(Roles objRoles, string tipo) {
            return base.Channel.ActGuardarPerfilesIntAsync(objRoles, tipo);
        }
        
        public System.Data.DataTable ConsultarPerfiles(int id, int idempresa, string tipo) {
            return base.Channel.ConsultarPerfiles(id, idempresa, tipo);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ConsultarPerfilesAsync(int id, int idempresa, string tipo) {
            return base.Channel.ConsultarPerfilesAsync(id, idempresa, tipo);
        }
        
        public Roles ConsultarPerfilesRoles(int id) {
            return base.Channel.ConsultarPerfilesRoles(id);
        }
        
        public System.Threading.Tasks.Task<Roles> ConsultarPerfilesRolesAsync(int id) {
            return base.Channel.ConsultarPerfilesRolesAsync(id);
        }
        
        public bool ActGuardarPermisos(PermissionDetail objPermissionDetail, string tipo) {
            return base.Channel.ActGuardarPermisos(objPermissionDetail, tipo);
        }
        
        public System.Threading.Tasks.Task<bool> ActGuardarPermisosAsync(PermissionDetail objPermissionDetail, string tipo) {
            return base.Channel.ActGuardarPermisosAsync(objPermissionDetail, tipo);
        }
        
        public System.Data.DataTable ConsultarPermisos(int idRoll, string tipo, string id, int codEmpresa) {
            return base.Channel.ConsultarPermisos(idRoll, tipo, id, codEmpresa);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ConsultarPermisosAsync(int idRoll, string tipo, string id, int codEmpresa) {
            return base.Channel.ConsultarPermisosAsync(idRoll, tipo, id, codEmpresa);
        }
        
        public System.Data.DataTable ConsultarPermisosDet() {
            return base.Channel.ConsultarPermisosDet();
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ConsultarPermisosDetAsync() {
            return base.Channel.ConsultarPermisosDetAsync();
        }
        
        public System.Data.DataTable MetodosSession(string strOperacion, int intpkIdUsuario, int intfkIdAplicacion, int intfkIdEmpresa, System.DateTime dtmFecha, string strCodigo, string strIp) {
            return base.Channel.MetodosSession(strOperacion, intpkIdUsuario, intfkIdAplicacion, intfkIdEmpresa, dtmFecha, strCodigo, strIp);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> MetodosSessionAsync(string strOperacion, int intpkIdUsuario, int intfkIdAplicacion, int intfkIdEmpresa, System.DateTime dtmFecha, string strCodigo, string strIp) {
            return base.Channel.MetodosSessionAsync(strOperacion, intpkIdUsuario, intfkIdAplicacion, intfkIdEmpresa, dtmFecha, strCodigo, strIp);
        }
        
        public System.Data.DataTable PlanEmpresa(string strOperacion, int intfkIdEmpresa) {
            return base.Channel.PlanEmpresa(strOperacion, intfkIdEmpresa);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> PlanEmpresaAsync(string strOperacion, int intfkIdEmpresa) {
            return base.Channel.PlanEmpresaAsync(strOperacion, intfkIdEmpresa);
        }
        
        public System.Data.DataTable PlanEmpresaVigente(string strOperacion, int intfkIdEmpresa) {
            return base.Channel.PlanEmpresaVigente(strOperacion, intfkIdEmpresa);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> PlanEmpresaVigenteAsync(string strOperacion, int intfkIdEmpresa) {
            return base.Channel.PlanEmpresaVigenteAsync(strOperacion, intfkIdEmpresa);
        }
        
        public System.Data.DataTable PlanEmpresaVigenteXpacios(string strOperacion, int intfkIdEmpresa) {
            return base.Channel.PlanEmpresaVigenteXpacios(strOperacion, intfkIdEmpresa);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> PlanEmpresaVigenteXpaciosAsync(string strOperacion, int intfkIdEmpresa) {
            return base.Channel.PlanEmpresaVigenteXpaciosAsync(strOperacion, intfkIdEmpresa);
        }
        
        public bool ValidateIfHasPlan(int enterpriseId, int idApp) {
            return base.Channel.ValidateIfHasPlan(enterpriseId, idApp);
        }
        
        public System.Threading.Tasks.Task<bool> ValidateIfHasPlanAsync(int enterpriseId, int idApp) {
            return base.Channel.ValidateIfHasPlanAsync(enterpriseId, idApp);
        }
        
        public bool ChangePasswordEmployee(int enterpriseId, string identify, string password) {
            return base.Channel.ChangePasswordEmployee(enterpriseId, identify, password);
        }
        
        public System.Threading.Tasks.Task<bool> ChangePasswordEmployeeAsync(int enterpriseId, string identify, string password) {
            return base.Channel.ChangePasswordEmployeeAsync(enterpriseId, identify, password);
        }
        
        public eConnection getConnectionByCompanyApplication(int companyID, int applicationID) {
            return base.Channel.getConnectionByCompanyApplication(companyID, applicationID);
        }
        
        public System.Threading.Tasks.Task<eConnection> getConnectionByCompanyApplicationAsync(int companyID, int applicationID) {
            return base.Channel.getConnectionByCompanyApplicationAsync(companyID, applicationID);
        }
        
        public eConnection[] getConnectionByApplication(int applicationID) {
            return base.Channel.getConnectionByApplication(applicationID);
        }
        
        public System.Threading.Tasks.Task<eConnection[]> getConnectionByApplicationAsync(int applicationID) {
            return base.Channel.getConnectionByApplicationAsync(applicationID);
        }
        
        public System.Data.DataTable Mailing(string strNit, string strNombre, string strClave, string strAplicaciones) {
            return base.Channel.Mailing(strNit, strNombre, strClave, strAplicaciones);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> MailingAsync(string strNit, string strNombre, string strClave, string strAplicaciones) {
            return base.Channel.MailingAsync(strNit, strNombre, strClave, strAplicaciones);
        }
        
        public System.Data.DataTable loginMelleTiaAdmin(string usuario, string password) {
            return base.Channel.loginMelleTiaAdmin(usuario, password);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> loginMelleTiaAdminAsync(string usuario, string password) {
            return base.Channel.loginMelleTiaAdminAsync(usuario, password);
        }
        
        public System.Data.DataTable ListaDeUsuaiosSolnotra() {
            return base.Channel.ListaDeUsuaiosSolnotra();
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> ListaDeUsuaiosSolnotraAsync() {
            return base.Channel.ListaDeUsuaiosSolnotraAsync();
        }
        
        public bool validateAllowedIP(string IP) {
            return base.Channel.validateAllowedIP(IP);
        }
        
        public System.Threading.Tasks.Task<bool> validateAllowedIPAsync(string IP) {
            return base.Channel.validateAllowedIPAsync(IP);
        }
        
        public System.Data.DataTable consultarConfiguracionesIntegracion() {
            return base.Channel.consultarConfiguracionesIntegracion();
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> consultarConfiguracionesIntegracionAsync() {
            return base.Channel.consultarConfiguracionesIntegracionAsync();
        }
        
        public string MaestrosSinReplicar(string strToken, int companyID, int applicationID) {
            return base.Channel.MaestrosSinReplicar(strToken, companyID, applicationID);
        }
        
        public System.Threading.Tasks.Task<string> MaestrosSinReplicarAsync(string strToken, int companyID, int applicationID) {
            return base.Channel.MaestrosSinReplicarAsync(strToken, companyID, applicationID);
        }
        
        public string EmpleadosSinReplicar(string strToken, int companyID, int applicationID) {
            return base.Channel.EmpleadosSinReplicar(strToken, companyID, applicationID);
        }
        
        public System.Threading.Tasks.Task<string> EmpleadosSinReplicarAsync(string strToken, int companyID, int applicationID) {
            return base.Channel.EmpleadosSinReplicarAsync(strToken, companyID, applicationID);
        }
        
        public string MarcarReplicados(string strToken, int companyID, int applicationID, string json) {
            return base.Channel.MarcarReplicados(strToken, companyID, applicationID, json);
        }
        
        public System.Threading.Tasks.Task<string> MarcarReplicadosAsync(string strToken, int companyID, int applicationID, string json) {
            return base.Channel.MarcarReplicadosAsync(strToken, companyID, applicationID, json);
        }
        
        public string guardarEmpleados(string strToken, int companyID, int applicationID, string json) {
            return base.Channel.guardarEmpleados(strToken, companyID, applicationID, json);
        }
        
        public System.Threading.Tasks.Task<string> guardarEmpleadosAsync(string strToken, int companyID, int applicationID, string json) {
            return base.Channel.guardarEmpleadosAsync(strToken, companyID, applicationID, json);
        }
        
        public string guardarMaestros(string strToken, int companyID, int applicationID, string json) {
            return base.Channel.guardarMaestros(strToken, companyID, applicationID, json);
        }
        
        public System.Threading.Tasks.Task<string> guardarMaestrosAsync(string strToken, int companyID, int applicationID, string json) {
            return base.Channel.guardarMaestrosAsync(strToken, companyID, applicationID, json);
        }
        
        public System.Data.DataTable LoginIntegracion(string strUsuario, string strClave, int empresa) {
            return base.Channel.LoginIntegracion(strUsuario, strClave, empresa);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> LoginIntegracionAsync(string strUsuario, string strClave, int empresa) {
            return base.Channel.LoginIntegracionAsync(strUsuario, strClave, empresa);
        }
        
        public System.Data.DataTable consultarTipoID(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW) {
            return base.Channel.consultarTipoID(IdEmpresaTSW, IdProductoTSW, TokenTSW);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> consultarTipoIDAsync(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW) {
            return base.Channel.consultarTipoIDAsync(IdEmpresaTSW, IdProductoTSW, TokenTSW);
        }
        
        public System.Data.DataTable consultarEmpresas(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW) {
            return base.Channel.consultarEmpresas(IdEmpresaTSW, IdProductoTSW, TokenTSW);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> consultarEmpresasAsync(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW) {
            return base.Channel.consultarEmpresasAsync(IdEmpresaTSW, IdProductoTSW, TokenTSW);
        }
        
        public System.Data.DataTable consultarDependencias(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW) {
            return base.Channel.consultarDependencias(IdEmpresaTSW, IdProductoTSW, TokenTSW);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> consultarDependenciasAsync(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW) {
            return base.Channel.consultarDependenciasAsync(IdEmpresaTSW, IdProductoTSW, TokenTSW);
        }
        
        public System.Data.DataTable consultarCentroCostos(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW) {
            return base.Channel.consultarCentroCostos(IdEmpresaTSW, IdProductoTSW, TokenTSW);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> consultarCentroCostosAsync(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW) {
            return base.Channel.consultarCentroCostosAsync(IdEmpresaTSW, IdProductoTSW, TokenTSW);
        }
        
        public eResSisca TipoIDReplicados(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW, string codigos) {
            return base.Channel.TipoIDReplicados(IdEmpresaTSW, IdProductoTSW, TokenTSW, codigos);
        }
        
        public System.Threading.Tasks.Task<eResSisca> TipoIDReplicadosAsync(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW, string codigos) {
            return base.Channel.TipoIDReplicadosAsync(IdEmpresaTSW, IdProductoTSW, TokenTSW, codigos);
        }
        
        public eResSisca EmpresasReplicados(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW, string codigos) {
            return base.Channel.EmpresasReplicados(IdEmpresaTSW, IdProductoTSW, TokenTSW, codigos);
        }
        
        public System.Threading.Tasks.Task<eResSisca> EmpresasReplicadosAsync(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW, string codigos) {
            return base.Channel.EmpresasReplicadosAsync(IdEmpresaTSW, IdProductoTSW, TokenTSW, codigos);
        }
        
        public eResSisca DependenciasReplicados(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW, string codigos) {
            return base.Channel.DependenciasReplicados(IdEmpresaTSW, IdProductoTSW, TokenTSW, codigos);
        }
        
        public System.Threading.Tasks.Task<eResSisca> DependenciasReplicadosAsync(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW, string codigos) {
            return base.Channel.DependenciasReplicadosAsync(IdEmpresaTSW, IdProductoTSW, TokenTSW, codigos);
        }
        
        public eResSisca CentroCostosReplicados(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW, string codigos) {
            return base.Channel.CentroCostosReplicados(IdEmpresaTSW, IdProductoTSW, TokenTSW, codigos);
        }
        
        public System.Threading.Tasks.Task<eResSisca> CentroCostosReplicadosAsync(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW, string codigos) {
            return base.Channel.CentroCostosReplicadosAsync(IdEmpresaTSW, IdProductoTSW, TokenTSW, codigos);
        }
        
        public System.Data.DataTable validarPlanCasinos(string strUsuario, string strClave, int empresa) {
            return base.Channel.validarPlanCasinos(strUsuario, strClave, empresa);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> validarPlanCasinosAsync(string strUsuario, string strClave, int empresa) {
            return base.Channel.validarPlanCasinosAsync(strUsuario, strClave, empresa);
        }
        
        public System.Data.DataTable consultarUltimoPagoEmpresa(int intIdEmpresa, int intIdAplicacion) {
            return base.Channel.consultarUltimoPagoEmpresa(intIdEmpresa, intIdAplicacion);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> consultarUltimoPagoEmpresaAsync(int intIdEmpresa, int intIdAplicacion) {
            return base.Channel.consultarUltimoPagoEmpresaAsync(intIdEmpresa, intIdAplicacion);
        }
    }
}
