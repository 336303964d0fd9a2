namespace Solnotra.NorriVo.wsMelleTia {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.provider.example/", ConfigurationName="wsMelleTia.wsMelleTiaSoap")]
    public interface wsMelleTiaSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConexionPorEmpresaAplicacion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ConexionPorEmpresaAplicacion(int intIdEmpresa, int intIdAplicacion, string strToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConexionPorEmpresaAplicacion", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ConexionPorEmpresaAplicacionAsync(int intIdEmpresa, int intIdAplicacion, string strToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ProbarConexion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ProbarConexion(string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ProbarConexion", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ProbarConexionAsync(string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/PermisosPorUsuario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable PermisosPorUsuario(string intIdUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/PermisosPorUsuario", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> PermisosPorUsuarioAsync(string intIdUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/GuardarUsuarioCliente", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GuardarUsuarioCliente(string intIdEmpresa, string intIdRol, string strNombreUsuario, string strCedula, string strNombres, string strApellidos, string bitGenero, string strClave, string strCorreo, string inIdtEstado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/GuardarUsuarioCliente", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GuardarUsuarioClienteAsync(string intIdEmpresa, string intIdRol, string strNombreUsuario, string strCedula, string strNombres, string strApellidos, string bitGenero, string strClave, string strCorreo, string inIdtEstado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ValidarLogueoClientes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ValidarLogueoClientes(string strCedula, string strClave);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ValidarLogueoClientes", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ValidarLogueoClientesAsync(string strCedula, string strClave);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ValidarLogueoClientesPorEmpresa", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ValidarLogueoClientesPorEmpresa(string strCedula, string strClave, int idEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ValidarLogueoClientesPorEmpresa", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ValidarLogueoClientesPorEmpresaAsync(string strCedula, string strClave, int idEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ValidarLogueoUsuarioPorEmpresa", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ValidarLogueoUsuarioPorEmpresa(string strUsuario, string strClave, int idEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ValidarLogueoUsuarioPorEmpresa", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ValidarLogueoUsuarioPorEmpresaAsync(string strUsuario, string strClave, int idEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ValidarLogueoUsuarioSinEmpresa", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ValidarLogueoUsuarioSinEmpresa(string strUsuario, string strClave);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ValidarLogueoUsuarioSinEmpresa", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ValidarLogueoUsuarioSinEmpresaAsync(string strUsuario, string strClave);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/CambiarClaveUsuariosClientes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable CambiarClaveUsuariosClientes(string strCedula, string strNuevaClave);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/CambiarClaveUsuariosClientes", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> CambiarClaveUsuariosClientesAsync(string strCedula, string strNuevaClave);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/InformacionEmpresas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable InformacionEmpresas(string intIdEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/InformacionEmpresas", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> InformacionEmpresasAsync(string intIdEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/CrearEmpresa", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable CrearEmpresa(System.Data.DataTable Empresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/CrearEmpresa", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> CrearEmpresaAsync(System.Data.DataTable Empresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ActualizarEmpresa", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ActualizarEmpresa(System.Data.DataTable Empresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ActualizarEmpresa", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ActualizarEmpresaAsync(System.Data.DataTable Empresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/EmpresaPlanActivoVigente", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable EmpresaPlanActivoVigente(string intIdEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/EmpresaPlanActivoVigente", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> EmpresaPlanActivoVigenteAsync(string intIdEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarMunicipiosSinReplicarTSW", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ConsultarMunicipiosSinReplicarTSW(string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarMunicipiosSinReplicarTSW", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ConsultarMunicipiosSinReplicarTSWAsync(string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ActualizarMunicipiosActualizados", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ActualizarMunicipiosActualizados(string strConexion, int intIdMunicipio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ActualizarMunicipiosActualizados", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> ActualizarMunicipiosActualizadosAsync(string strConexion, int intIdMunicipio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarConfiguracionTSW", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ConsultarConfiguracionTSW(string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarConfiguracionTSW", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ConsultarConfiguracionTSWAsync(string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarConfiguracionTSWById", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ConsultarConfiguracionTSWById(string strConexion, int intIdConfiguracion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarConfiguracionTSWById", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ConsultarConfiguracionTSWByIdAsync(string strConexion, int intIdConfiguracion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarRegistosporReplicar", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ConsultarRegistosporReplicar(string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarRegistosporReplicar", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ConsultarRegistosporReplicarAsync(string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ActualizarRegistosporReplicar", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ActualizarRegistosporReplicar(string strConexion, int intIdTurnoProgramado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ActualizarRegistosporReplicar", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ActualizarRegistosporReplicarAsync(string strConexion, int intIdTurnoProgramado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarRegistosporReplicarAusentismos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ConsultarRegistosporReplicarAusentismos(string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarRegistosporReplicarAusentismos", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ConsultarRegistosporReplicarAusentismosAsync(string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ActualizarRegistosAusentismos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ActualizarRegistosAusentismos(string strConexion, int intIdAusentismo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ActualizarRegistosAusentismos", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ActualizarRegistosAusentismosAsync(string strConexion, int intIdAusentismo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ListarEmpleadoPorIdTerminal", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ListarEmpleadoPorIdTerminal(long intIdEmpleadoTerminal, string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ListarEmpleadoPorIdTerminal", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ListarEmpleadoPorIdTerminalAsync(long intIdEmpleadoTerminal, string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ListarTerminalesPorIdEmpleadoTerminalTSW", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ListarTerminalesPorIdEmpleadoTerminalTSW(long intIdEmpleadoTerminal, string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ListarTerminalesPorIdEmpleadoTerminalTSW", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ListarTerminalesPorIdEmpleadoTerminalTSWAsync(long intIdEmpleadoTerminal, string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarInactivosFechaModificacionTSW", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ConsultarInactivosFechaModificacionTSW(System.DateTime dtmFecha, string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarInactivosFechaModificacionTSW", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ConsultarInactivosFechaModificacionTSWAsync(System.DateTime dtmFecha, string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ValidarMarcacionesTSW", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ValidarMarcacionesTSW(long intIdEmpleadoTerminal, System.DateTime dtmFecha, string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ValidarMarcacionesTSW", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ValidarMarcacionesTSWAsync(long intIdEmpleadoTerminal, System.DateTime dtmFecha, string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/GuardarMarcacionTSW", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool GuardarMarcacionTSW(long intIdEmpleadoTerminal, System.DateTime dtmFecha, int intIdTipoMarcacion, string strIp, string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/GuardarMarcacionTSW", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> GuardarMarcacionTSWAsync(long intIdEmpleadoTerminal, System.DateTime dtmFecha, int intIdTipoMarcacion, string strIp, string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ActualizarMarcacionesTSW", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ActualizarMarcacionesTSW(string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ActualizarMarcacionesTSW", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> ActualizarMarcacionesTSWAsync(string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarEmpleadoPorIndentificacionTWS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ConsultarEmpleadoPorIndentificacionTWS(string strIdentificacion, string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarEmpleadoPorIndentificacionTWS", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ConsultarEmpleadoPorIndentificacionTWSAsync(string strIdentificacion, string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/IngresarEmpleadosTSN", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool IngresarEmpleadosTSN(string strConexion, int intIdEmpresa, int intIdAplicacion, string strpkIdentificacion, int intfkTipoIdentificacion, string strNombres, string strPrimerApellido, string strSegundoApellido, int intfkSexo, string strCodigo, int intCodigoTerminal, System.DateTime fechaNacimiento, string strDireccion, string strTelefono, string strCelular, string strFax, string strEmail, System.DateTime dtmFechaIngreso, float fltSueldo, int intfkSucursalEmpresa, string strfkCentroCostos, bool bitEstado, bool bitPermitiringresoSinhuella, System.DateTime fechaModificado, string strUsuarioModificado, string strfkIdDependencias, string strObservaciones, bool bitAdministrativo, string strfkCiudad, string strfkIdTipoContrato, int intCodigoSucursalEmpleado, int intCodigoTurnoEmpleado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/IngresarEmpleadosTSN", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> IngresarEmpleadosTSNAsync(string strConexion, int intIdEmpresa, int intIdAplicacion, string strpkIdentificacion, int intfkTipoIdentificacion, string strNombres, string strPrimerApellido, string strSegundoApellido, int intfkSexo, string strCodigo, int intCodigoTerminal, System.DateTime fechaNacimiento, string strDireccion, string strTelefono, string strCelular, string strFax, string strEmail, System.DateTime dtmFechaIngreso, float fltSueldo, int intfkSucursalEmpresa, string strfkCentroCostos, bool bitEstado, bool bitPermitiringresoSinhuella, System.DateTime fechaModificado, string strUsuarioModificado, string strfkIdDependencias, string strObservaciones, bool bitAdministrativo, string strfkCiudad, string strfkIdTipoContrato, int intCodigoSucursalEmpleado, int intCodigoTurnoEmpleado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/BorradoEmpleadosTSN", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool BorradoEmpleadosTSN(string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/BorradoEmpleadosTSN", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> BorradoEmpleadosTSNAsync(string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/BorrarClienteSYLATO", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool BorrarClienteSYLATO(string Identificacion, int IdEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/BorrarClienteSYLATO", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> BorrarClienteSYLATOAsync(string Identificacion, int IdEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ActualizarEjecucion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ActualizarEjecucion(string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ActualizarEjecucion", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> ActualizarEjecucionAsync(string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarEmpleadosFaltantesSede", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ConsultarEmpleadosFaltantesSede(string strConexion, string sedeActual);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarEmpleadosFaltantesSede", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ConsultarEmpleadosFaltantesSedeAsync(string strConexion, string sedeActual);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarEmpleadosFaltantes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ConsultarEmpleadosFaltantes(string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarEmpleadosFaltantes", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ConsultarEmpleadosFaltantesAsync(string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ActualizarEmpleadosReplicadosSede", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ActualizarEmpleadosReplicadosSede(string strConexion, string Identificacion, string sedeActual);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ActualizarEmpleadosReplicadosSede", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> ActualizarEmpleadosReplicadosSedeAsync(string strConexion, string Identificacion, string sedeActual);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarZonaEmpleadoPorIdenTSW", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ConsultarZonaEmpleadoPorIdenTSW(string strConexion, string strIdentificacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarZonaEmpleadoPorIdenTSW", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ConsultarZonaEmpleadoPorIdenTSWAsync(string strConexion, string strIdentificacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarHuellasPorIdEmpleadoTSW", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ConsultarHuellasPorIdEmpleadoTSW(string strConexion, int intIdEmpleado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarHuellasPorIdEmpleadoTSW", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ConsultarHuellasPorIdEmpleadoTSWAsync(string strConexion, int intIdEmpleado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/GuardarHuellaTSW", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Solnotra.NorriVo.wsMelleTia.GuardarHuellaTSWResponse GuardarHuellaTSW(Solnotra.NorriVo.wsMelleTia.GuardarHuellaTSWRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/GuardarHuellaTSW", ReplyAction="*")]
        System.Threading.Tasks.Task<Solnotra.NorriVo.wsMelleTia.GuardarHuellaTSWResponse> GuardarHuellaTSWAsync(Solnotra.NorriVo.wsMelleTia.GuardarHuellaTSWRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ActualizarHuellaTSW", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Solnotra.NorriVo.wsMelleTia.ActualizarHuellaTSWResponse ActualizarHuellaTSW(Solnotra.NorriVo.wsMelleTia.ActualizarHuellaTSWRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ActualizarHuellaTSW", ReplyAction="*")]
        System.Threading.Tasks.Task<Solnotra.NorriVo.wsMelleTia.ActualizarHuellaTSWResponse> ActualizarHuellaTSWAsync(Solnotra.NorriVo.wsMelleTia.ActualizarHuellaTSWRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarTerminalesTSW", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ConsultarTerminalesTSW(string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarTerminalesTSW", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ConsultarTerminalesTSWAsync(string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarTerminalesSinReplicarTSW", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ConsultarTerminalesSinReplicarTSW(string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarTerminalesSinReplicarTSW", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ConsultarTerminalesSinReplicarTSWAsync(string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ActualizarTerminalesActualizadas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ActualizarTerminalesActualizadas(string strConexion, int intIdTerminal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ActualizarTerminalesActualizadas", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> ActualizarTerminalesActualizadasAsync(string strConexion, int intIdTerminal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ListarHuellasTSW", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ListarHuellasTSW(string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ListarHuellasTSW", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ListarHuellasTSWAsync(string strConexion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ListaDePlanes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ListaDePlanes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ListaDePlanes", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ListaDePlanesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/subirCcDeSNaTSW", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool subirCcDeSNaTSW(string strConexion, string strpkIdCentroCostos, string strCentroCostos, System.DateTime dtmFechaModificado, string strLoginModificado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/subirCcDeSNaTSW", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> subirCcDeSNaTSWAsync(string strConexion, string strpkIdCentroCostos, string strCentroCostos, System.DateTime dtmFechaModificado, string strLoginModificado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/subirDependenciasDeSNaTSW", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool subirDependenciasDeSNaTSW(string strConexion, string strpkIdDependencias, string strDependencias, System.DateTime dtmFechaModificado, string strLoginModificado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/subirDependenciasDeSNaTSW", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> subirDependenciasDeSNaTSWAsync(string strConexion, string strpkIdDependencias, string strDependencias, System.DateTime dtmFechaModificado, string strLoginModificado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/subirSucursalesEmpresasDeSNaTSW", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool subirSucursalesEmpresasDeSNaTSW(string strConexion, int intpkIdSucursalesEmpresas, string strSucursalEmpresa, System.DateTime dtmFechaModificado, string strLoginModificado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/subirSucursalesEmpresasDeSNaTSW", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> subirSucursalesEmpresasDeSNaTSWAsync(string strConexion, int intpkIdSucursalesEmpresas, string strSucursalEmpresa, System.DateTime dtmFechaModificado, string strLoginModificado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarMenusEmpleados", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ConsultarMenusEmpleados(int IdEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarMenusEmpleados", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ConsultarMenusEmpleadosAsync(int IdEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarMenusEmpleadosByApp", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ConsultarMenusEmpleadosByApp(int IdEmpresa, int idApp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarMenusEmpleadosByApp", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ConsultarMenusEmpleadosByAppAsync(int IdEmpresa, int idApp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarMenusClientes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ConsultarMenusClientes(int IdEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarMenusClientes", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ConsultarMenusClientesAsync(int IdEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarMenusClientesByApp", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ConsultarMenusClientesByApp(int IdEmpresa, int idApp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarMenusClientesByApp", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ConsultarMenusClientesByAppAsync(int IdEmpresa, int idApp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultExistingMenu", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ConsultExistingMenu(int enterpriseId, string menuName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultExistingMenu", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> ConsultExistingMenuAsync(int enterpriseId, string menuName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/GetAllTutorialVideos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetAllTutorialVideos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/GetAllTutorialVideos", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetAllTutorialVideosAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/GetTutorialVideosByAppByForm", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetTutorialVideosByAppByForm(int applicationId, string formName, bool isNet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/GetTutorialVideosByAppByForm", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetTutorialVideosByAppByFormAsync(int applicationId, string formName, bool isNet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarTodosLosUsuariosPoridEmpresa", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ConsultarTodosLosUsuariosPoridEmpresa(int intfkIdEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarTodosLosUsuariosPoridEmpresa", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ConsultarTodosLosUsuariosPoridEmpresaAsync(int intfkIdEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/getUsersByCompanyApplication", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable getUsersByCompanyApplication(int companyID, int aplicationID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/getUsersByCompanyApplication", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> getUsersByCompanyApplicationAsync(int companyID, int aplicationID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarDatosClientePorId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ConsultarDatosClientePorId(int idUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarDatosClientePorId", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ConsultarDatosClientePorIdAsync(int idUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarDatosClientePorIdentificacion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ConsultarDatosClientePorIdentificacion(string identificacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarDatosClientePorIdentificacion", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ConsultarDatosClientePorIdentificacionAsync(string identificacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/CambiarEstadoUsuario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool CambiarEstadoUsuario(int idUsuario, int state);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/CambiarEstadoUsuario", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> CambiarEstadoUsuarioAsync(int idUsuario, int state);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ActualizarUsuario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ActualizarUsuario(Solnotra.NorriVo.wsMelleTia.User objUser, string tipo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ActualizarUsuario", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> ActualizarUsuarioAsync(Solnotra.NorriVo.wsMelleTia.User objUser, string tipo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarUsuarioPoridEmpresa", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ConsultarUsuarioPoridEmpresa(int intfkIdEmpresa, string strCedula, string tipo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarUsuarioPoridEmpresa", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ConsultarUsuarioPoridEmpresaAsync(int intfkIdEmpresa, string strCedula, string tipo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/getUserByCompanyEmployeID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable getUserByCompanyEmployeID(int intfkIdEmpresa, string strCedula, int aplicationID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/getUserByCompanyEmployeID", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> getUserByCompanyEmployeIDAsync(int intfkIdEmpresa, string strCedula, int aplicationID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/consultaFormularioPerfiles", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable consultaFormularioPerfiles(int IntpkIdRol, string tipo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/consultaFormularioPerfiles", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> consultaFormularioPerfilesAsync(int IntpkIdRol, string tipo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ActGuardarPerfiles", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ActGuardarPerfiles(Solnotra.NorriVo.wsMelleTia.Roles objRoles, string tipo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ActGuardarPerfiles", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> ActGuardarPerfilesAsync(Solnotra.NorriVo.wsMelleTia.Roles objRoles, string tipo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ActGuardarPerfilesInt", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int ActGuardarPerfilesInt(Solnotra.NorriVo.wsMelleTia.Roles objRoles, string tipo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ActGuardarPerfilesInt", ReplyAction="*")]
        System.Threading.Tasks.Task<int> ActGuardarPerfilesIntAsync(Solnotra.NorriVo.wsMelleTia.Roles objRoles, string tipo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarPerfiles", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ConsultarPerfiles(int id, int idempresa, string tipo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarPerfiles", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ConsultarPerfilesAsync(int id, int idempresa, string tipo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarPerfilesRoles", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Solnotra.NorriVo.wsMelleTia.Roles ConsultarPerfilesRoles(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarPerfilesRoles", ReplyAction="*")]
        System.Threading.Tasks.Task<Solnotra.NorriVo.wsMelleTia.Roles> ConsultarPerfilesRolesAsync(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ActGuardarPermisos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ActGuardarPermisos(Solnotra.NorriVo.wsMelleTia.PermissionDetail objPermissionDetail, string tipo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ActGuardarPermisos", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> ActGuardarPermisosAsync(Solnotra.NorriVo.wsMelleTia.PermissionDetail objPermissionDetail, string tipo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarPermisos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ConsultarPermisos(int idRoll, string tipo, string id, int codEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarPermisos", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ConsultarPermisosAsync(int idRoll, string tipo, string id, int codEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarPermisosDet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ConsultarPermisosDet();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ConsultarPermisosDet", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ConsultarPermisosDetAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/MetodosSession", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable MetodosSession(string strOperacion, int intpkIdUsuario, int intfkIdAplicacion, int intfkIdEmpresa, System.DateTime dtmFecha, string strCodigo, string strIp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/MetodosSession", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> MetodosSessionAsync(string strOperacion, int intpkIdUsuario, int intfkIdAplicacion, int intfkIdEmpresa, System.DateTime dtmFecha, string strCodigo, string strIp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/PlanEmpresa", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable PlanEmpresa(string strOperacion, int intfkIdEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/PlanEmpresa", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> PlanEmpresaAsync(string strOperacion, int intfkIdEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/PlanEmpresaVigente", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable PlanEmpresaVigente(string strOperacion, int intfkIdEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/PlanEmpresaVigente", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> PlanEmpresaVigenteAsync(string strOperacion, int intfkIdEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/PlanEmpresaVigenteXpacios", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable PlanEmpresaVigenteXpacios(string strOperacion, int intfkIdEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/PlanEmpresaVigenteXpacios", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> PlanEmpresaVigenteXpaciosAsync(string strOperacion, int intfkIdEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ValidateIfHasPlan", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ValidateIfHasPlan(int enterpriseId, int idApp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ValidateIfHasPlan", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> ValidateIfHasPlanAsync(int enterpriseId, int idApp);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ChangePasswordEmployee", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ChangePasswordEmployee(int enterpriseId, string identify, string password);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ChangePasswordEmployee", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> ChangePasswordEmployeeAsync(int enterpriseId, string identify, string password);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/getConnectionByCompanyApplication", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Solnotra.NorriVo.wsMelleTia.eConnection getConnectionByCompanyApplication(int companyID, int applicationID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/getConnectionByCompanyApplication", ReplyAction="*")]
        System.Threading.Tasks.Task<Solnotra.NorriVo.wsMelleTia.eConnection> getConnectionByCompanyApplicationAsync(int companyID, int applicationID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/getConnectionByApplication", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Solnotra.NorriVo.wsMelleTia.eConnection[] getConnectionByApplication(int applicationID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/getConnectionByApplication", ReplyAction="*")]
        System.Threading.Tasks.Task<Solnotra.NorriVo.wsMelleTia.eConnection[]> getConnectionByApplicationAsync(int applicationID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/Mailing", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable Mailing(string strNit, string strNombre, string strClave, string strAplicaciones);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/Mailing", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> MailingAsync(string strNit, string strNombre, string strClave, string strAplicaciones);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/loginMelleTiaAdmin", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable loginMelleTiaAdmin(string usuario, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/loginMelleTiaAdmin", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> loginMelleTiaAdminAsync(string usuario, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ListaDeUsuaiosSolnotra", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ListaDeUsuaiosSolnotra();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/ListaDeUsuaiosSolnotra", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ListaDeUsuaiosSolnotraAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/validateAllowedIP", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool validateAllowedIP(string IP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/validateAllowedIP", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> validateAllowedIPAsync(string IP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/consultarConfiguracionesIntegracion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable consultarConfiguracionesIntegracion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/consultarConfiguracionesIntegracion", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> consultarConfiguracionesIntegracionAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/MaestrosSinReplicar", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string MaestrosSinReplicar(string strToken, int companyID, int applicationID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/MaestrosSinReplicar", ReplyAction="*")]
        System.Threading.Tasks.Task<string> MaestrosSinReplicarAsync(string strToken, int companyID, int applicationID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/EmpleadosSinReplicar", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string EmpleadosSinReplicar(string strToken, int companyID, int applicationID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/EmpleadosSinReplicar", ReplyAction="*")]
        System.Threading.Tasks.Task<string> EmpleadosSinReplicarAsync(string strToken, int companyID, int applicationID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/MarcarReplicados", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string MarcarReplicados(string strToken, int companyID, int applicationID, string json);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/MarcarReplicados", ReplyAction="*")]
        System.Threading.Tasks.Task<string> MarcarReplicadosAsync(string strToken, int companyID, int applicationID, string json);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/guardarEmpleados", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string guardarEmpleados(string strToken, int companyID, int applicationID, string json);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/guardarEmpleados", ReplyAction="*")]
        System.Threading.Tasks.Task<string> guardarEmpleadosAsync(string strToken, int companyID, int applicationID, string json);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/guardarMaestros", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string guardarMaestros(string strToken, int companyID, int applicationID, string json);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/guardarMaestros", ReplyAction="*")]
        System.Threading.Tasks.Task<string> guardarMaestrosAsync(string strToken, int companyID, int applicationID, string json);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/LoginIntegracion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LoginIntegracion(string strUsuario, string strClave, int empresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/LoginIntegracion", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> LoginIntegracionAsync(string strUsuario, string strClave, int empresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/consultarTipoID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable consultarTipoID(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/consultarTipoID", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> consultarTipoIDAsync(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/consultarEmpresas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable consultarEmpresas(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/consultarEmpresas", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> consultarEmpresasAsync(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/consultarDependencias", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable consultarDependencias(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/consultarDependencias", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> consultarDependenciasAsync(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/consultarCentroCostos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable consultarCentroCostos(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/consultarCentroCostos", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> consultarCentroCostosAsync(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/TipoIDReplicados", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Solnotra.NorriVo.wsMelleTia.eResSisca TipoIDReplicados(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW, string codigos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/TipoIDReplicados", ReplyAction="*")]
        System.Threading.Tasks.Task<Solnotra.NorriVo.wsMelleTia.eResSisca> TipoIDReplicadosAsync(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW, string codigos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/EmpresasReplicados", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Solnotra.NorriVo.wsMelleTia.eResSisca EmpresasReplicados(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW, string codigos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/EmpresasReplicados", ReplyAction="*")]
        System.Threading.Tasks.Task<Solnotra.NorriVo.wsMelleTia.eResSisca> EmpresasReplicadosAsync(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW, string codigos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/DependenciasReplicados", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Solnotra.NorriVo.wsMelleTia.eResSisca DependenciasReplicados(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW, string codigos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/DependenciasReplicados", ReplyAction="*")]
        System.Threading.Tasks.Task<Solnotra.NorriVo.wsMelleTia.eResSisca> DependenciasReplicadosAsync(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW, string codigos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/CentroCostosReplicados", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Solnotra.NorriVo.wsMelleTia.eResSisca CentroCostosReplicados(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW, string codigos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/CentroCostosReplicados", ReplyAction="*")]
        System.Threading.Tasks.Task<Solnotra.NorriVo.wsMelleTia.eResSisca> CentroCostosReplicadosAsync(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW, string codigos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/validarPlanCasinos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable validarPlanCasinos(string strUsuario, string strClave, int empresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/validarPlanCasinos", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> validarPlanCasinosAsync(string strUsuario, string strClave, int empresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/consultarUltimoPagoEmpresa", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable consultarUltimoPagoEmpresa(int intIdEmpresa, int intIdAplicacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.provider.example/consultarUltimoPagoEmpresa", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> consultarUltimoPagoEmpresaAsync(int intIdEmpresa, int intIdAplicacion);
    }
}
