-- dbo.sp_InformeDemograficoObjetivos: the clients (one row each) that the demographic report counts, of the branch
-- @cdsucursal (0: all), through their plans: invoices not annulled (gim_planes_usuario) when @incluirFactura, courtesies
-- (gim_planes_usuario_especiales that are not subscriber plans) when @incluirCortesia.
-- @Accion 'Activos...': clients with such a plan in force at some day between @FechaDesde and @FechaHasta;
--         'Inscritos...': clients who joined the gym (cli_fecha_ingreso) in the range and bought such a plan in it.
-- The rest of the name narrows them: ComoSupo (how they heard of the gym, cli_cod_como_supo = @IdParametro), Edad
-- (age at @FechaHasta from @edadDesde to @edadHasta), Objetivo (an objective @IdParametro recorded at one of the
-- client's consultations, tblMovimientoObjetivos), Genero (cli_sexo = @IdParametro), PrimeraVez (first time at a gym,
-- cli_bitprimeravezgym = @IdParametro, 1 yes, 0 no). Caller: InformeBll.GetDatosInformeDemografico, through
-- PlanesUsuarioBll's listaIdentificacionClientes... (Informes/InfDemograficosObjetivos), which counts the rows.
CREATE PROCEDURE dbo.sp_InformeDemograficoObjetivos
    @cdgimnasio INT,
    @cdsucursal INT = 0,
    @FechaDesde DATETIME,
    @FechaHasta DATETIME,
    @IdParametro INT = 0,
    @Accion VARCHAR(50),
    @edadDesde INT = 0,
    @edadHasta INT = 0,
    @incluirFactura BIT = 1,
    @incluirCortesia BIT = 0
AS
BEGIN
    SET NOCOUNT ON;

    SELECT c.cli_identifi AS identificacion,
           MAX(LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, '')))) AS nombre
    FROM dbo.gim_clientes c
    INNER JOIN (SELECT pu.plusu_identifi_cliente AS cliente, pu.plusu_sucursal AS sucursal, pu.plusu_fecha_compra AS compra,
                       pu.plusu_fecha_inicio AS inicio, pu.plusu_fecha_vcto AS vcto
                FROM dbo.gim_planes_usuario pu
                WHERE pu.cdgimnasio = @cdgimnasio AND @incluirFactura = 1 AND ISNULL(pu.plusu_est_anulada, 0) = 0
                UNION ALL
                SELECT pe.plusu_identifi_cliente, pe.plusu_sucursal, pe.plusu_fecha_compra, pe.plusu_fecha_inicio, pe.plusu_fecha_vcto
                FROM dbo.gim_planes_usuario_especiales pe
                WHERE pe.cdgimnasio = @cdgimnasio AND @incluirCortesia = 1 AND ISNULL(pe.plusu_est_anulada, 0) = 0 AND ISNULL(pe.plusu_bitAbonado, 0) = 0) p
          ON p.cliente = c.cli_identifi
    WHERE c.cdgimnasio = @cdgimnasio
      AND (ISNULL(@cdsucursal, 0) = 0 OR p.sucursal = @cdsucursal)
      AND ((@Accion LIKE 'Activos%' AND p.inicio <= @FechaHasta AND p.vcto >= CAST(@FechaDesde AS DATE))
        OR (@Accion LIKE 'Inscritos%' AND c.cli_fecha_ingreso BETWEEN @FechaDesde AND @FechaHasta AND p.compra BETWEEN @FechaDesde AND @FechaHasta))
      AND (@Accion NOT LIKE '%ComoSupo' OR c.cli_cod_como_supo = @IdParametro)
      AND (@Accion NOT LIKE '%Edad' OR FLOOR(DATEDIFF(DAY, c.cli_fecha_nacimien, @FechaHasta) / 365.25) BETWEEN @edadDesde AND @edadHasta)
      AND (@Accion NOT LIKE '%Objetivo' OR EXISTS (SELECT 1 FROM dbo.tblMovimientoObjetivos mo
                                                   INNER JOIN dbo.tblConsulta co ON co.intPkConsulta = mo.intFkConsulta
                                                   WHERE mo.intEmpresa = @cdgimnasio AND mo.intFkObjetivo = @IdParametro
                                                     AND co.strIdentificacionPaciente = c.cli_identifi))
      AND (@Accion NOT LIKE '%Genero' OR c.cli_sexo = @IdParametro)
      AND (@Accion NOT LIKE '%PrimeraVez' OR ISNULL(c.cli_bitprimeravezgym, 0) = @IdParametro)
    GROUP BY c.cli_identifi
    ORDER BY c.cli_identifi;
END
GO
