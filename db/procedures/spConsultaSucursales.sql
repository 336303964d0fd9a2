-- dbo.spConsultaSucursales: a gym's branches for SucursalesBll.SpConsultaSucursales. @strTipoAccion as its callers
-- send it:
--   SeleccionarTodoParaTabla   every branch of the gym, with its company's name (gim_empresas by NIT), its contact
--                              employee's name, its DIAN resolutions (electronic and not) and the columns the
--                              branch masters (Empleado/Maestros/Empleado_Maestros_sucursales, SucursalesNew) list;
--                              the session's branch they pass does not narrow the list of all branches
--   SeleccionarTodoParaDivisa  branch @intSucursal with its currency (div_icon of gim_divisas) and
--                              GuardarImprimeFactura (Empleado/Modulo/Facturacion)
CREATE PROCEDURE dbo.spConsultaSucursales
    @strTipoAccion VARCHAR(50),
    @intSucursal INT = 0,
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;
    IF @strTipoAccion = 'SeleccionarTodoParaTabla'
    BEGIN
        SELECT s.*, e.gim_nombre_gimnasio, emp.emp_nombre, d.dia_resolucion,
               dn.dia_resolucion AS dia_resolucionNoElectronica
        FROM dbo.gim_sucursales s
        LEFT JOIN dbo.gim_empresas e ON e.gim_nit = s.suc_strfkGimnasioNit
        LEFT JOIN dbo.gim_empleados emp ON emp.cdgimnasio = s.cdgimnasio AND emp.emp_identifi = s.suc_strfkEmpleado
        LEFT JOIN dbo.gim_dian d ON d.cdgimnasio = s.cdgimnasio AND d.dia_codigo = s.suc_intfkCodigoDian
        LEFT JOIN dbo.gim_dian dn ON dn.cdgimnasio = s.cdgimnasio AND dn.dia_codigo = s.intfkCodigoDianNoElectronica
        WHERE s.cdgimnasio = @cdgimnasio
        ORDER BY s.suc_strNombre;
    END
    ELSE IF @strTipoAccion = 'SeleccionarTodoParaDivisa'
    BEGIN
        SELECT s.*, dv.div_strDescripcion, dv.div_strSimbolo, dv.div_strCodigo, dv.div_icon
        FROM dbo.gim_sucursales s
        LEFT JOIN dbo.gim_divisas dv ON dv.div_intId = s.div_intId
        WHERE s.cdgimnasio = @cdgimnasio AND s.suc_intpkIdentificacion = @intSucursal;
    END
END
GO
