-- dbo.sp_Informes_Det: the people behind one bar of a chart report of sp_Informes (@Informe, the bar @idComando), over the
-- days @FechaDesde to @FechaHasta, of the branch @cdsucursal (0: all): DESCRIPCION, ID (identification), CLIENTE, TELEFONO,
-- TELEFONO_E (emergency phone), DIRECCION, FECHA_I. Answers VentasPorPlan (the plan's code: its invoices not annulled
-- bought in the range; FECHA_I the plan's start), EntradasPorHora (the hour, 'HH:00' or 'HH': the entries at that hour;
-- @Sexo MASCULINO or FEMENINO narrows them to the clients of that sex; FECHA_I the entry) and ClientesNuevos (the day,
-- yyyy/MM/dd: the clients who joined; FECHA_I the day). Callers: InformeBll.GetDatosInformeDetalle (Informes/Ventas,
-- Usos and InformePrueba, cargarInformeDetalleWS).
CREATE PROCEDURE dbo.sp_Informes_Det
    @Informe VARCHAR(50),
    @cdgimnasio INT,
    @cdsucursal INT = 0,
    @idComando VARCHAR(50) = '',
    @FechaDesde DATETIME,
    @FechaHasta DATETIME,
    @Sexo VARCHAR(20) = ''
AS
BEGIN
    SET NOCOUNT ON;

    IF @Informe = 'VentasPorPlan'
        SELECT ISNULL(pl.pla_descripc, '') AS DESCRIPCION, c.cli_identifi AS ID,
               LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS CLIENTE,
               ISNULL(c.cli_telefono, '') AS TELEFONO, ISNULL(c.cli_telefono_emergencia, '') AS TELEFONO_E, ISNULL(c.cli_direccio, '') AS DIRECCION,
               CONVERT(VARCHAR(10), pu.plusu_fecha_inicio, 111) AS FECHA_I
        FROM dbo.gim_planes_usuario pu
        INNER JOIN dbo.gim_clientes c ON c.cdgimnasio = pu.cdgimnasio AND c.cli_identifi = pu.plusu_identifi_cliente
        LEFT JOIN dbo.gim_planes pl ON pl.cdgimnasio = pu.cdgimnasio AND pl.pla_codigo = pu.plusu_codigo_plan
        WHERE pu.cdgimnasio = @cdgimnasio AND ISNULL(pu.plusu_est_anulada, 0) = 0 AND CAST(pu.plusu_codigo_plan AS VARCHAR(20)) = LTRIM(RTRIM(@idComando))
          AND (ISNULL(@cdsucursal, 0) = 0 OR pu.plusu_sucursal = @cdsucursal)
          AND CAST(pu.plusu_fecha_compra AS DATE) BETWEEN CAST(@FechaDesde AS DATE) AND CAST(@FechaHasta AS DATE)
        ORDER BY CLIENTE;
    ELSE IF @Informe = 'EntradasPorHora'
        SELECT ISNULL(s.sex_nombre, '') AS DESCRIPCION, e.enusu_identifi AS ID,
               LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS CLIENTE,
               ISNULL(c.cli_telefono, '') AS TELEFONO, ISNULL(c.cli_telefono_emergencia, '') AS TELEFONO_E, ISNULL(c.cli_direccio, '') AS DIRECCION,
               CONVERT(VARCHAR(10), e.enusu_fecha_entrada, 111) AS FECHA_I
        FROM dbo.gim_entradas_usuarios e
        LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = e.cdgimnasio AND c.cli_identifi = e.enusu_identifi
        LEFT JOIN dbo.gim_sexos s ON s.cdgimnasio = e.cdgimnasio AND s.sex_codigo = c.cli_sexo
        WHERE e.cdgimnasio = @cdgimnasio AND DATEPART(HOUR, e.enusu_hora_entrada) = CAST(LEFT(LTRIM(@idComando), 2) AS INT)
          AND (ISNULL(@cdsucursal, 0) = 0 OR e.enusu_sucursal = @cdsucursal)
          AND CAST(e.enusu_fecha_entrada AS DATE) BETWEEN CAST(@FechaDesde AS DATE) AND CAST(@FechaHasta AS DATE)
          AND (ISNULL(@Sexo, '') = '' OR s.sex_nombre = @Sexo)
        ORDER BY CLIENTE;
    ELSE IF @Informe = 'ClientesNuevos'
        SELECT 'Cliente nuevo' AS DESCRIPCION, c.cli_identifi AS ID,
               LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS CLIENTE,
               ISNULL(c.cli_telefono, '') AS TELEFONO, ISNULL(c.cli_telefono_emergencia, '') AS TELEFONO_E, ISNULL(c.cli_direccio, '') AS DIRECCION,
               CONVERT(VARCHAR(10), c.cli_fecha_ingreso, 111) AS FECHA_I
        FROM dbo.gim_clientes c
        WHERE c.cdgimnasio = @cdgimnasio AND CONVERT(VARCHAR(10), c.cli_fecha_ingreso, 111) = LTRIM(RTRIM(@idComando))
          AND (ISNULL(@cdsucursal, 0) = 0 OR c.cli_sucursal = @cdsucursal)
        ORDER BY CLIENTE;
    ELSE
        SELECT '' AS DESCRIPCION, '' AS ID, '' AS CLIENTE, '' AS TELEFONO, '' AS TELEFONO_E, '' AS DIRECCION, '' AS FECHA_I WHERE 1 = 0;
END
GO
