-- dbo.spCongelacionMasiva_CortesiasAbonados: the mass freeze of courtesy and subscriber plans
-- (gim_planes_usuario_especiales) and the freezes in force, for the courtesies pages (Cortesias, Informacion/Cortesias)
-- and the billing page, by @accion:
--   CongelacionMasiva         every plan of the branch @intsucursal (0: all branches) that is not annulled and ends on or
--                             after the freeze's start gets a freeze (gim_con_fac_esp) from @fechainicio_congelacion to
--                             @fechafin_congelacion with @motivo, and its expiry moves on by @dias_congelados (the days of
--                             that period when none is given), as spFacturas_Est_Esp's Congelar does for one plan. Answers
--                             one row a branch (the columns below); with no plan to freeze, one column, respuesta.
--   ConsultaCongelacionActual the freezes in force (not ended, ending today or later) of the branch (0: all), of invoices
--                             (gim_con_fac) and of these plans, one row a branch and period: Sucursal,
--                             intcantidadCongelacion, intdesde_fac, inthasta_fac, id (the first freeze number),
--                             fechaRegistro, fechainicio_congelacion, fechafin_congelacion, dias_congelados,
--                             identificacion_usuario, nombre_usuario (no table keeps who registered a freeze, or when:
--                             these are empty here).
CREATE PROCEDURE dbo.spCongelacionMasiva_CortesiasAbonados
    @cdgimnasio INT,
    @intsucursal INT = 0,
    @accion VARCHAR(50),
    @fechafin_congelacion DATETIME = NULL,
    @fechainicio_congelacion DATETIME = NULL,
    @dias_congelados INT = NULL,
    @identificacion_usuario VARCHAR(50) = NULL,
    @nombre_usuario VARCHAR(100) = NULL,
    @motivo VARCHAR(400) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @hoy DATETIME = CAST(GETDATE() AS DATE);

    IF @accion = 'CongelacionMasiva'
    BEGIN
        DECLARE @dias INT = ISNULL(@dias_congelados, DATEDIFF(DAY, @fechainicio_congelacion, @fechafin_congelacion));
        SELECT pu.plusu_numero_fact AS factura, pu.plusu_sucursal AS sucursal,
               ISNULL(m.ultimo, 0) + ROW_NUMBER() OVER (PARTITION BY pu.plusu_sucursal ORDER BY pu.plusu_numero_fact) AS numero
        INTO #congelar
        FROM dbo.gim_planes_usuario_especiales pu
            LEFT JOIN (SELECT con_intfkSucursal, MAX(con_con_fac) AS ultimo FROM dbo.gim_con_fac_esp WHERE cdgimnasio = @cdgimnasio GROUP BY con_intfkSucursal) m
                ON m.con_intfkSucursal = pu.plusu_sucursal
        WHERE pu.cdgimnasio = @cdgimnasio AND (@intsucursal = 0 OR pu.plusu_sucursal = @intsucursal)
          AND ISNULL(pu.plusu_est_anulada, 0) = 0 AND pu.plusu_fecha_vcto >= @fechainicio_congelacion;

        IF NOT EXISTS (SELECT 1 FROM #congelar)
        BEGIN
            SELECT 'No hay cortesías ni abonados vigentes para congelar' AS respuesta;
            RETURN;
        END

        INSERT INTO dbo.gim_con_fac_esp (con_con_fac, num_fac_con, fec_ini_con, fec_ter_con, des_con, desc_mot_cong, con_esp_modificado,
                                         con_esp_sede, con_intfkSucursal, bool_modificado_replica, cdgimnasio, bits_replica)
        SELECT numero, factura, @fechainicio_congelacion, @fechafin_congelacion, 0, @motivo, 1, sucursal, sucursal, 1, @cdgimnasio, '1'
        FROM #congelar;

        UPDATE dbo.gim_planes_usuario_especiales
        SET plusu_fecha_vcto = DATEADD(DAY, @dias, plusu_fecha_vcto), plusu_dias_congelados = ISNULL(plusu_dias_congelados, 0) + @dias, plusu_modificado = 1
        WHERE cdgimnasio = @cdgimnasio
          AND EXISTS (SELECT 1 FROM #congelar c WHERE c.factura = plusu_numero_fact AND c.sucursal = plusu_sucursal);

        SELECT ISNULL(s.suc_strNombre, CAST(c.sucursal AS VARCHAR(20))) AS Sucursal, COUNT(*) AS intcantidadCongelacion,
               MIN(c.factura) AS intdesde_fac, MAX(c.factura) AS inthasta_fac, MIN(c.numero) AS id, GETDATE() AS fechaRegistro,
               CONVERT(VARCHAR(10), @fechainicio_congelacion, 103) AS fechainicio_congelacion, CONVERT(VARCHAR(10), @fechafin_congelacion, 103) AS fechafin_congelacion,
               @dias AS dias_congelados, @identificacion_usuario AS identificacion_usuario, @nombre_usuario AS nombre_usuario
        FROM #congelar c
            LEFT JOIN dbo.gim_sucursales s ON s.suc_intpkIdentificacion = c.sucursal AND s.cdgimnasio = @cdgimnasio
        GROUP BY c.sucursal, s.suc_strNombre;
    END
    ELSE IF @accion = 'ConsultaCongelacionActual'
    BEGIN
        SELECT ISNULL(s.suc_strNombre, CAST(f.sucursal AS VARCHAR(20))) AS Sucursal, COUNT(*) AS intcantidadCongelacion,
               MIN(f.factura) AS intdesde_fac, MAX(f.factura) AS inthasta_fac, MIN(f.numero) AS id, CAST(NULL AS DATETIME) AS fechaRegistro,
               CONVERT(VARCHAR(10), f.inicio, 103) AS fechainicio_congelacion, CONVERT(VARCHAR(10), f.fin, 103) AS fechafin_congelacion,
               DATEDIFF(DAY, f.inicio, f.fin) AS dias_congelados, '' AS identificacion_usuario, '' AS nombre_usuario
        FROM (SELECT con_sucursal AS sucursal, num_fac_con AS factura, con_con_fac AS numero, fec_ini_con AS inicio, fec_ter_con AS fin
              FROM dbo.gim_con_fac WHERE cdgimnasio = @cdgimnasio AND des_con = 0 AND fec_ter_con >= @hoy
              UNION ALL
              SELECT con_intfkSucursal, num_fac_con, con_con_fac, fec_ini_con, fec_ter_con
              FROM dbo.gim_con_fac_esp WHERE cdgimnasio = @cdgimnasio AND des_con = 0 AND fec_ter_con >= @hoy) f
            LEFT JOIN dbo.gim_sucursales s ON s.suc_intpkIdentificacion = f.sucursal AND s.cdgimnasio = @cdgimnasio
        WHERE @intsucursal = 0 OR f.sucursal = @intsucursal
        GROUP BY f.sucursal, s.suc_strNombre, f.inicio, f.fin;
    END
END
GO
