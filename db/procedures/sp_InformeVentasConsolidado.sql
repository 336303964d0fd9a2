-- dbo.sp_InformeVentasConsolidado: the consolidated sales report's figures and the rows behind them, over the plans sold
-- in the gym: invoices not annulled (gim_planes_usuario, plan 999 aside) and courtesies (gim_planes_usuario_especiales).
-- A plan counts in the branch @cdsucursal (0: all) of the company @nit ('0' or '': all) where it was sold, of the plan
-- @planId (0: all). The range is @FechaDesde to @FechaHasta; the actions ending in MesAnterior take it a month earlier.
-- Callers: PlanesUsuarioBll.getTotalVentasConsolidado (Informes/ConsolidadoVentas: counts the rows, adds total/valor,
-- groups by idFormaPago) and InformeBll.GetDatosInformeVentasConsolidado (ConsolidadoVentas and
-- Consolidated/SalesConsolidated, listaClientesByVariable and GetPlanDetail).
-- Sets of plans (the actions answering each):
--   new units, the client's first plan, sold in the range: UnidadesNuevas, AffiliatesNew, NewUnitiesByPlan
--   renewed units, not the first: UnidadesRenovadas, AffiliatesRenewed, RenewedUnitiesByPlan; of them continuous (an
--     earlier plan ran until 30 days or less before it starts): UnidadesRenovadasContinuas, AffiliatesRenewedContinue,
--     RenewedUnitiesContinueByPlan; and re-entries (the rest): UnidadesRenovadasReingreso, AffiliatesRenewedReentry,
--     RenewedUnitiesReentryByPlan
--   affiliates in force on the last day (the client's latest such plan): TotalAfiliados, ClientesAfiliadosVigentes,
--     AffiliateClients, TotalAffiliatesByPlan; of monthly plans (28 to 31 days): TotalAfiliadosMensualidades,
--     ClientesTotalAfiliadosMensualidades; of the others: TotalAfiliadosNoMensualidades, ClientesTotalAfiliadosNoMensualidades
--   in arrears (the client's latest plan ended in the range, before its last day, no cancellation asked, gim_CancelacionPlan):
--     TotalAfiliadosMora, ClientesAfiliadosMora, ClientesAfiliadosMorabyPlan, and a month earlier TotalAfiliadosMoraMesAnterior,
--     ClientesAfiliadosMoraMesAnterior, ClientesAfiliadosMorabyPlanMesAnterior
--   dropped for arrears (the latest plan ended 30 days before a day of the range, no cancellation): AfiliadosBajaMora,
--     ClientesAfiliadosBajaMora
--   dropped by cancellation (the latest plan ended in the range, cancellation asked before it ended): AfiliadosBajaCancelacion,
--     ClientesAfiliadosBajaCancelacion, AffiliatesTerminatedByCancellation, AffiliatesTerminatedByCancellationByPlan
--   in force with a cancellation asked: AfiliadosVigentesSolicitudCancelación, ClientesAfiliadosVigentesSolicitudCancelación
--   in arrears, cancellation asked after the plan ended: AfiliadosMoraSolicitudCancelación, ClientesAfiliadosMoraSolicitudCancelación
--   new clients whose first plan starts after the range: AfiliadosConPlanPorIniciarPosteriormente
--   plans not monthly that ended in the range (@IncludeRenewedClients 0: only those not followed by another plan):
--     UnidadesPlanesNoMensualesVencidos, UnidadesPlanesNoMensualesVencidosPlanXAfiliado, UnidadesPlanesNoMensualesVencidosPlan
-- A set answers one row a plan (identificacion, nombre, telefono, celular, correo, sucursal, cli_direccio, fechaVcto,
-- codPlan, planName, tipoPago, valorPlan, multa, saldoIns, saldoAdmin, valor), or, for the ...ByPlan / ...byPlan... /
-- ...VencidosPlan actions, one row a plan of the gym (planId, planName, quantity, Permanencia, DebitoAutomatico,
-- DebitoAutomaticoContinuo, DebitoAutomaticoNuevo, PagoUnico, Cortesia).
-- Income of the invoices sold in the range (one row each with valor; @formaPago not 0: only invoices paid with it):
-- CuotasMensuales and CuotasNoMensuales (the plan's value), IngresosMembresias (additional charges that are a plan's
-- sign-up, gim_planes.pla_planinscripcion), EntrenamientosPersonalizados (charges marked cobro_adi_bitentrenamiento),
-- OtrosCobrosAdicionales (the other charges), the site's and the desktop's (vw_CobrosAdicionalesFactura);
-- TotalPorFormaPago: what they were paid with (idFormaPago, FormaPago, valor).
CREATE PROCEDURE dbo.sp_InformeVentasConsolidado
    @cdgimnasio INT,
    @cdsucursal INT = 0,
    @FechaDesde DATETIME,
    @FechaHasta DATETIME,
    @Accion NVARCHAR(100),
    @formaPago INT = 0,
    @planId INT = 0,
    @nit VARCHAR(50) = '0',
    @IncludeRenewedClients BIT = 1
AS
BEGIN
    SET NOCOUNT ON;

    DECLARE @desde DATETIME = @FechaDesde, @hasta DATETIME = @FechaHasta, @conjunto VARCHAR(30) = '', @porPlan BIT = 0;
    IF @Accion LIKE N'%MesAnterior'
    BEGIN
        SET @desde = DATEADD(MONTH, -1, @FechaDesde);
        SET @hasta = DATEADD(MONTH, -1, @FechaHasta);
    END

    IF @Accion IN (N'NewUnitiesByPlan', N'RenewedUnitiesByPlan', N'RenewedUnitiesContinueByPlan', N'RenewedUnitiesReentryByPlan',
                   N'TotalAffiliatesByPlan', N'ClientesAfiliadosMorabyPlan', N'ClientesAfiliadosMorabyPlanMesAnterior',
                   N'AffiliatesTerminatedByCancellationByPlan', N'UnidadesPlanesNoMensualesVencidosPlan')
        SET @porPlan = 1;

    SET @conjunto = CASE
        WHEN @Accion IN (N'UnidadesNuevas', N'AffiliatesNew', N'NewUnitiesByPlan') THEN 'Nuevas'
        WHEN @Accion IN (N'UnidadesRenovadas', N'AffiliatesRenewed', N'RenewedUnitiesByPlan') THEN 'Renovadas'
        WHEN @Accion IN (N'UnidadesRenovadasContinuas', N'AffiliatesRenewedContinue', N'RenewedUnitiesContinueByPlan') THEN 'Continuas'
        WHEN @Accion IN (N'UnidadesRenovadasReingreso', N'AffiliatesRenewedReentry', N'RenewedUnitiesReentryByPlan') THEN 'Reingreso'
        WHEN @Accion IN (N'TotalAfiliados', N'ClientesAfiliadosVigentes', N'AffiliateClients', N'TotalAffiliatesByPlan') THEN 'Vigentes'
        WHEN @Accion IN (N'TotalAfiliadosMensualidades', N'ClientesTotalAfiliadosMensualidades') THEN 'VigentesMensuales'
        WHEN @Accion IN (N'TotalAfiliadosNoMensualidades', N'ClientesTotalAfiliadosNoMensualidades') THEN 'VigentesNoMensuales'
        WHEN @Accion IN (N'TotalAfiliadosMora', N'ClientesAfiliadosMora', N'ClientesAfiliadosMorabyPlan', N'TotalAfiliadosMoraMesAnterior',
                         N'ClientesAfiliadosMoraMesAnterior', N'ClientesAfiliadosMorabyPlanMesAnterior') THEN 'Mora'
        WHEN @Accion IN (N'AfiliadosBajaMora', N'ClientesAfiliadosBajaMora') THEN 'BajaMora'
        WHEN @Accion IN (N'AfiliadosBajaCancelacion', N'ClientesAfiliadosBajaCancelacion', N'AffiliatesTerminatedByCancellation',
                         N'AffiliatesTerminatedByCancellationByPlan') THEN 'BajaCancelacion'
        WHEN @Accion IN (N'AfiliadosVigentesSolicitudCancelación', N'ClientesAfiliadosVigentesSolicitudCancelación') THEN 'VigentesCancelacion'
        WHEN @Accion IN (N'AfiliadosMoraSolicitudCancelación', N'ClientesAfiliadosMoraSolicitudCancelación') THEN 'MoraCancelacion'
        WHEN @Accion = N'AfiliadosConPlanPorIniciarPosteriormente' THEN 'PorIniciar'
        WHEN @Accion IN (N'UnidadesPlanesNoMensualesVencidos', N'UnidadesPlanesNoMensualesVencidosPlanXAfiliado',
                         N'UnidadesPlanesNoMensualesVencidosPlan') THEN 'NoMensualesVencidos'
        ELSE '' END;

    -- Every plan of the gym's clients (the first plan, renewals and the latest plan look at all of them).
    CREATE TABLE #p (tipo CHAR(1), id INT, cliente VARCHAR(15), codPlan INT, sucursal INT, compra DATETIME, inicio DATETIME,
                     vcto DATETIME, valor FLOAT, factura INT, resolucion INT);
    INSERT INTO #p (tipo, id, cliente, codPlan, sucursal, compra, inicio, vcto, valor, factura, resolucion)
    SELECT 'F', pu.cdplusu, pu.plusu_identifi_cliente, pu.plusu_codigo_plan, pu.plusu_sucursal, pu.plusu_fecha_compra,
           pu.plusu_fecha_inicio, pu.plusu_fecha_vcto, ISNULL(pu.plusu_valor, 0), pu.plusu_numero_fact, pu.plusu_fkdia_codigo
    FROM dbo.gim_planes_usuario pu
    WHERE pu.cdgimnasio = @cdgimnasio AND ISNULL(pu.plusu_est_anulada, 0) = 0 AND ISNULL(pu.plusu_codigo_plan, 0) <> 999;
    INSERT INTO #p (tipo, id, cliente, codPlan, sucursal, compra, inicio, vcto, valor, factura, resolucion)
    SELECT 'C', pe.cdplusuesp, pe.plusu_identifi_cliente, pe.plusu_codigo_plan, pe.plusu_sucursal, pe.plusu_fecha_compra,
           pe.plusu_fecha_inicio, pe.plusu_fecha_vcto, ISNULL(pe.plusu_valor, 0), pe.plusu_numero_fact, 0
    FROM dbo.gim_planes_usuario_especiales pe
    WHERE pe.cdgimnasio = @cdgimnasio AND ISNULL(pe.plusu_est_anulada, 0) = 0;

    -- The plans of the branch, company and plan asked for, with what the sets look at.
    CREATE TABLE #f (tipo CHAR(1), id INT, cliente VARCHAR(15), codPlan INT, sucursal INT, compra DATETIME, inicio DATETIME,
                     vcto DATETIME, valor FLOAT, factura INT, resolucion INT, primera BIT, continua BIT, ultima BIT,
                     mensual BIT, cancelacion DATETIME);
    INSERT INTO #f (tipo, id, cliente, codPlan, sucursal, compra, inicio, vcto, valor, factura, resolucion, primera, continua, ultima, mensual, cancelacion)
    SELECT p.tipo, p.id, p.cliente, p.codPlan, p.sucursal, p.compra, p.inicio, p.vcto, p.valor, p.factura, p.resolucion,
           CASE WHEN EXISTS (SELECT 1 FROM #p a WHERE a.cliente = p.cliente AND a.compra < p.compra) THEN 0 ELSE 1 END,
           CASE WHEN EXISTS (SELECT 1 FROM #p a WHERE a.cliente = p.cliente AND a.compra < p.compra
                                                  AND a.vcto >= DATEADD(DAY, -30, p.inicio)) THEN 1 ELSE 0 END,
           CASE WHEN EXISTS (SELECT 1 FROM #p a WHERE a.cliente = p.cliente
                                                  AND (a.vcto > p.vcto OR (a.vcto = p.vcto AND (a.tipo > p.tipo OR (a.tipo = p.tipo AND a.id > p.id)))))
                THEN 0 ELSE 1 END,
           CASE WHEN DATEDIFF(DAY, p.inicio, p.vcto) BETWEEN 28 AND 31 THEN 1 ELSE 0 END,
           (SELECT MIN(cp.can_dtmFechaCancelacion) FROM dbo.gim_CancelacionPlan cp
            WHERE cp.cdgimnasio = @cdgimnasio AND cp.can_strIdentificacionCliente = p.cliente)
    FROM #p p
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = @cdgimnasio AND s.suc_intpkIdentificacion = p.sucursal
    WHERE (ISNULL(@cdsucursal, 0) = 0 OR p.sucursal = @cdsucursal)
      AND (ISNULL(@nit, '0') IN ('0', '') OR s.suc_strfkGimnasioNit = @nit)
      AND (ISNULL(@planId, 0) = 0 OR p.codPlan = @planId);

    -- In force on the last day: only the client's latest plan in force counts.
    CREATE TABLE #s (tipo CHAR(1), id INT);
    INSERT INTO #s (tipo, id)
    SELECT f.tipo, f.id FROM #f f
    WHERE (@conjunto = 'Nuevas' AND f.primera = 1 AND f.compra BETWEEN @desde AND @hasta)
       OR (@conjunto = 'Renovadas' AND f.primera = 0 AND f.compra BETWEEN @desde AND @hasta)
       OR (@conjunto = 'Continuas' AND f.primera = 0 AND f.continua = 1 AND f.compra BETWEEN @desde AND @hasta)
       OR (@conjunto = 'Reingreso' AND f.primera = 0 AND f.continua = 0 AND f.compra BETWEEN @desde AND @hasta)
       OR (@conjunto IN ('Vigentes', 'VigentesMensuales', 'VigentesNoMensuales', 'VigentesCancelacion')
           AND f.inicio <= @hasta AND f.vcto >= CAST(@hasta AS DATE)
           AND NOT EXISTS (SELECT 1 FROM #f a WHERE a.cliente = f.cliente AND a.inicio <= @hasta AND a.vcto >= CAST(@hasta AS DATE)
                                                AND (a.vcto > f.vcto OR (a.vcto = f.vcto AND (a.tipo > f.tipo OR (a.tipo = f.tipo AND a.id > f.id)))))
           AND (@conjunto = 'Vigentes' OR (@conjunto = 'VigentesMensuales' AND f.mensual = 1)
                OR (@conjunto = 'VigentesNoMensuales' AND f.mensual = 0) OR (@conjunto = 'VigentesCancelacion' AND f.cancelacion IS NOT NULL)))
       OR (@conjunto = 'Mora' AND f.ultima = 1 AND f.vcto >= @desde AND f.vcto < CAST(@hasta AS DATE) AND f.cancelacion IS NULL)
       OR (@conjunto = 'BajaMora' AND f.ultima = 1 AND DATEADD(DAY, 30, f.vcto) BETWEEN @desde AND @hasta AND f.cancelacion IS NULL)
       OR (@conjunto = 'BajaCancelacion' AND f.ultima = 1 AND f.vcto BETWEEN @desde AND @hasta AND f.cancelacion <= f.vcto)
       OR (@conjunto = 'MoraCancelacion' AND f.ultima = 1 AND f.vcto BETWEEN @desde AND @hasta AND f.cancelacion > f.vcto)
       OR (@conjunto = 'PorIniciar' AND f.primera = 1 AND f.compra <= @hasta AND f.inicio > @hasta)
       OR (@conjunto = 'NoMensualesVencidos' AND f.mensual = 0 AND f.vcto BETWEEN @desde AND @hasta
           AND (@IncludeRenewedClients = 1 OR f.ultima = 1));

    IF @conjunto <> '' AND @porPlan = 1
    BEGIN
        SELECT f.codPlan AS planId, MAX(pl.pla_descripc) AS planName, COUNT(*) AS quantity,
               CASE WHEN MAX(CASE WHEN pl.pla_bitPermanencia = 1 THEN 1 ELSE 0 END) = 1 THEN 'SI' ELSE 'NO' END AS Permanencia,
               SUM(CASE WHEN f.tipo = 'F' AND r.cr_strIdentificacion IS NOT NULL THEN 1 ELSE 0 END) AS DebitoAutomatico,
               SUM(CASE WHEN f.tipo = 'F' AND r.cr_strIdentificacion IS NOT NULL AND f.continua = 1 THEN 1 ELSE 0 END) AS DebitoAutomaticoContinuo,
               SUM(CASE WHEN f.tipo = 'F' AND r.cr_strIdentificacion IS NOT NULL AND f.continua = 0 THEN 1 ELSE 0 END) AS DebitoAutomaticoNuevo,
               SUM(CASE WHEN f.tipo = 'F' AND r.cr_strIdentificacion IS NULL THEN 1 ELSE 0 END) AS PagoUnico,
               SUM(CASE WHEN f.tipo = 'C' THEN 1 ELSE 0 END) AS Cortesia
        FROM #s s
        INNER JOIN #f f ON f.tipo = s.tipo AND f.id = s.id
        LEFT JOIN dbo.gim_planes pl ON pl.cdgimnasio = @cdgimnasio AND pl.pla_codigo = f.codPlan
        LEFT JOIN (SELECT DISTINCT cr_strIdentificacion FROM dbo.PEL_CobrosRecurrentes
                   WHERE cdgimnasio = @cdgimnasio AND cr_bitEstado = 1) r ON r.cr_strIdentificacion = f.cliente
        GROUP BY f.codPlan
        ORDER BY MAX(pl.pla_descripc);
        RETURN;
    END

    IF @conjunto <> ''
    BEGIN
        SELECT c.cli_identifi AS identificacion,
               LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS nombre,
               ISNULL(c.cli_telefono, '') AS telefono, ISNULL(c.cli_celular, '') AS celular, ISNULL(c.cli_mail, '') AS correo,
               ISNULL(su.suc_strNombre, '') AS sucursal, ISNULL(c.cli_direccio, '') AS cli_direccio,
               CONVERT(VARCHAR(10), f.vcto, 111) AS fechaVcto, ISNULL(f.codPlan, 0) AS codPlan, ISNULL(pl.pla_descripc, '') AS planName,
               CASE WHEN f.tipo = 'C' THEN 'Cortesía' WHEN r.cr_strIdentificacion IS NOT NULL THEN 'Débito automático' ELSE 'Pago único' END AS tipoPago,
               ISNULL(pl.pla_valor, 0) AS valorPlan,
               ISNULL((SELECT MAX(m.valor_cobro) FROM dbo.gim_cobros_adicionales m
                       WHERE m.cdgimnasio = @cdgimnasio AND m.nro_cobro = pl.pla_codmultamora), 0) AS multa,
               0 AS saldoIns, 0 AS saldoAdmin, f.valor AS valor
        FROM #s s
        INNER JOIN #f f ON f.tipo = s.tipo AND f.id = s.id
        INNER JOIN dbo.gim_clientes c ON c.cdgimnasio = @cdgimnasio AND c.cli_identifi = f.cliente
        LEFT JOIN dbo.gim_sucursales su ON su.cdgimnasio = @cdgimnasio AND su.suc_intpkIdentificacion = f.sucursal
        LEFT JOIN dbo.gim_planes pl ON pl.cdgimnasio = @cdgimnasio AND pl.pla_codigo = f.codPlan
        LEFT JOIN (SELECT DISTINCT cr_strIdentificacion FROM dbo.PEL_CobrosRecurrentes
                   WHERE cdgimnasio = @cdgimnasio AND cr_bitEstado = 1) r ON r.cr_strIdentificacion = f.cliente
        ORDER BY nombre, f.vcto;
        RETURN;
    END

    -- Income: the invoices sold in the range (paid with @formaPago when it is not 0).
    CREATE TABLE #v (factura INT, resolucion INT, sucursal INT, valor FLOAT, mensual BIT);
    INSERT INTO #v (factura, resolucion, sucursal, valor, mensual)
    SELECT f.factura, f.resolucion, f.sucursal, f.valor, f.mensual
    FROM #f f
    WHERE f.tipo = 'F' AND f.compra BETWEEN @desde AND @hasta
      AND (ISNULL(@formaPago, 0) = 0 OR EXISTS (SELECT 1 FROM dbo.gim_detalle_factura d
                                               WHERE d.cdgimnasio = @cdgimnasio AND d.det_factura = f.factura AND d.det_fkdia_codigo = f.resolucion
                                                 AND d.det_sucursal = f.sucursal AND d.det_codigo_pago = @formaPago));

    IF @Accion IN (N'CuotasMensuales', N'CuotasNoMensuales')
        SELECT v.factura, v.valor AS valor FROM #v v
        WHERE (@Accion = N'CuotasMensuales' AND v.mensual = 1) OR (@Accion = N'CuotasNoMensuales' AND v.mensual = 0);
    ELSE IF @Accion IN (N'IngresosMembresias', N'EntrenamientosPersonalizados', N'OtrosCobrosAdicionales')
        SELECT v.factura, cf.Total AS valor
        FROM #v v
        INNER JOIN dbo.vw_CobrosAdicionalesFactura cf ON cf.cdgimnasio = @cdgimnasio AND cf.Numero_de_factura = v.factura
              AND cf.intCodigo_DIAN = v.resolucion AND cf.intSucursal = v.sucursal
        WHERE (@Accion = N'IngresosMembresias' AND EXISTS (SELECT 1 FROM dbo.gim_planes pl WHERE pl.cdgimnasio = @cdgimnasio
                                                          AND CAST(pl.pla_planinscripcion AS VARCHAR(20)) = cf.Codigo_producto))
           OR (@Accion = N'EntrenamientosPersonalizados' AND EXISTS (SELECT 1 FROM dbo.gim_cobros_adicionales ca WHERE ca.cdgimnasio = @cdgimnasio
                                                          AND CAST(ca.nro_cobro AS VARCHAR(20)) = cf.Codigo_producto AND ca.cobro_adi_bitentrenamiento = 1))
           OR (@Accion = N'OtrosCobrosAdicionales'
               AND NOT EXISTS (SELECT 1 FROM dbo.gim_planes pl WHERE pl.cdgimnasio = @cdgimnasio
                                                          AND CAST(pl.pla_planinscripcion AS VARCHAR(20)) = cf.Codigo_producto)
               AND NOT EXISTS (SELECT 1 FROM dbo.gim_cobros_adicionales ca WHERE ca.cdgimnasio = @cdgimnasio
                                                          AND CAST(ca.nro_cobro AS VARCHAR(20)) = cf.Codigo_producto AND ca.cobro_adi_bitentrenamiento = 1));
    ELSE IF @Accion = N'TotalPorFormaPago'
        SELECT d.det_codigo_pago AS idFormaPago, ISNULL(MAX(fp.pag_descrip), '') AS FormaPago, SUM(d.det_valor_pago) AS valor
        FROM #v v
        INNER JOIN dbo.gim_detalle_factura d ON d.cdgimnasio = @cdgimnasio AND d.det_factura = v.factura
              AND d.det_fkdia_codigo = v.resolucion AND d.det_sucursal = v.sucursal
        LEFT JOIN dbo.gim_formas_pago fp ON fp.cdgimnasio = @cdgimnasio AND fp.pag_codigo = d.det_codigo_pago
        WHERE ISNULL(@formaPago, 0) = 0 OR d.det_codigo_pago = @formaPago
        GROUP BY d.det_codigo_pago
        ORDER BY d.det_codigo_pago;
    ELSE
        SELECT CAST(NULL AS INT) AS factura, CAST(NULL AS FLOAT) AS valor WHERE 1 = 0;
END
GO
