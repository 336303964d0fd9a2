-- dbo.spRptVisitantesXFecha: the people registered (gim_clientes.cli_fecha_ingreso) between two days, of one branch or
-- all (0), of commercial adviser @ddlcomercialEmpleado ('0' or '': all): Grupo 'Visitante' when they have no invoice,
-- 'Cliente' otherwise (these only with @bitIncluirclientes), how they heard of the gym (com_descripcion), whether they
-- had a courtesy (Cortesia), entered with it (EntroCortesia) or entered at all (EntroConocer), 'SI'/'NO', and their last
-- invoice (plusu_numero_fact, plusu_fecha_compra, pla_descripc). Callers: InformeBll.GetDatosInformeVisitas
-- (Informes/Visitantes, dates as yyyyMMdd text) and InformeVisitantesPorFecha (vistaFacturaporTurno, tipo 12, through
-- spRptVisitantesXFechaResult, which maps no column).
CREATE PROCEDURE dbo.spRptVisitantesXFecha
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @intSucursal INT,
    @bitIncluirclientes BIT,
    @cdgimnasio INT,
    @ddlcomercialEmpleado VARCHAR(100) = ''
AS
BEGIN
    SET NOCOUNT ON;

    SELECT CASE WHEN u.cdplusu IS NULL THEN 'Visitante' ELSE 'Cliente' END AS Grupo, c.cli_identifi, LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Cliente,
           c.cli_fecha_ingreso, c.cli_telefono, c.cli_mail AS cli_email, cs.com_descripcion, LTRIM(RTRIM(ISNULL(co.emp_nombre, '') + ' ' + ISNULL(co.emp_primer_apellido, '') + ' ' + ISNULL(co.emp_segundo_apellido, ''))) AS Comercial,
           CASE WHEN EXISTS (SELECT 1 FROM dbo.gim_planes_usuario_especiales pe WHERE pe.cdgimnasio = c.cdgimnasio
                             AND pe.plusu_identifi_cliente = c.cli_identifi AND ISNULL(pe.plusu_est_anulada, 0) = 0) THEN 'SI' ELSE 'NO' END AS Cortesia,
           CASE WHEN EXISTS (SELECT 1 FROM dbo.gim_entradas_usuarios en
                             INNER JOIN dbo.gim_planes_usuario_especiales pe ON pe.cdgimnasio = en.cdgimnasio AND pe.plusu_identifi_cliente = en.enusu_identifi
                                   AND pe.plusu_codigo_plan = en.enusu_plan
                             WHERE en.cdgimnasio = c.cdgimnasio AND en.enusu_identifi = c.cli_identifi) THEN 'SI' ELSE 'NO' END AS EntroCortesia,
           CASE WHEN EXISTS (SELECT 1 FROM dbo.gim_entradas_usuarios en WHERE en.cdgimnasio = c.cdgimnasio AND en.enusu_identifi = c.cli_identifi)
                THEN 'SI' ELSE 'NO' END AS EntroConocer,
           u.plusu_numero_fact, u.plusu_fecha_compra, p.pla_descripc, s.suc_strNombre
    FROM dbo.gim_clientes c
    LEFT JOIN dbo.gim_planes_usuario u ON u.cdgimnasio = c.cdgimnasio
          AND u.cdplusu = (SELECT MAX(a.cdplusu) FROM dbo.gim_planes_usuario a
                           WHERE a.cdgimnasio = c.cdgimnasio AND a.plusu_identifi_cliente = c.cli_identifi AND ISNULL(a.plusu_est_anulada, 0) = 0)
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = u.cdgimnasio AND p.pla_codigo = u.plusu_codigo_plan
    LEFT JOIN dbo.gim_como_supo cs ON cs.cdgimnasio = c.cdgimnasio AND cs.com_numero = c.cli_cod_como_supo
    LEFT JOIN dbo.gim_empleados co ON co.cdgimnasio = c.cdgimnasio AND co.emp_identifi = CAST(CAST(c.cli_comercial AS BIGINT) AS VARCHAR(20))
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = c.cdgimnasio AND s.suc_intpkIdentificacion = c.cli_sucursal
    WHERE c.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR c.cli_sucursal = @intSucursal)
      AND CAST(c.cli_fecha_ingreso AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
      AND (ISNULL(@bitIncluirclientes, 0) = 1 OR u.cdplusu IS NULL)
      AND (ISNULL(@ddlcomercialEmpleado, '') IN ('0', '') OR CAST(CAST(c.cli_comercial AS BIGINT) AS VARCHAR(20)) = @ddlcomercialEmpleado)
    ORDER BY c.cli_fecha_ingreso;
END
GO
