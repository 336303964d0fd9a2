-- dbo.spCongelacionMasiva_Facturas: the billing page's mass freeze and unfreeze of plan invoices
-- (Empleado_Modulo_Facturacion.accionesCongelacionMasiva / accionesDescongelacionSelectiva), by @accion:
--   CongelacionMasiva     every current invoice of the branch @intsucursal (0: all branches) that is not annulled and
--                         ends on or after the freeze's start gets a freeze (gim_con_fac) from @fechainicio_congelacion
--                         to @fechafin_congelacion with @motivo, and its expiry moves on by the days between those dates,
--                         the days that the unfreeze (here and Empleado_Modulo_Facturacion.DescongelacionSelectiva) gives back (the days typed,
--                         @dias_congelados, count from the first day to the last and are not used). Answers one
--                         row a branch: Sucursal, intcantidadCongelacion, intdesde_fac, inthasta_fac (first and last
--                         invoice frozen), id (the branch's first freeze number), fechaRegistro and the values sent;
--                         with no invoice to freeze, one column, respuesta.
--   DesCongelacionMasiva  the open freezes (not ended, ending today or later) of the branch (0: all) end today, and each
--                         plan's expiry and frozen days go back by the frozen days not yet used; one row an invoice.
CREATE PROCEDURE dbo.spCongelacionMasiva_Facturas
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
        DECLARE @dias INT = DATEDIFF(DAY, @fechainicio_congelacion, @fechafin_congelacion);
        SELECT pu.plusu_numero_fact AS factura, pu.plusu_sucursal AS sucursal, pu.plusu_fkdia_codigo AS dian,
               ISNULL(m.ultimo, 0) + ROW_NUMBER() OVER (PARTITION BY pu.plusu_sucursal ORDER BY pu.plusu_numero_fact, pu.plusu_fkdia_codigo) AS numero
        INTO #congelar
        FROM dbo.gim_planes_usuario pu
            LEFT JOIN (SELECT con_sucursal, MAX(con_con_fac) AS ultimo FROM dbo.gim_con_fac WHERE cdgimnasio = @cdgimnasio GROUP BY con_sucursal) m
                ON m.con_sucursal = pu.plusu_sucursal
        WHERE pu.cdgimnasio = @cdgimnasio AND (@intsucursal = 0 OR pu.plusu_sucursal = @intsucursal)
          AND ISNULL(pu.plusu_est_anulada, 0) = 0 AND pu.plusu_fecha_vcto >= @fechainicio_congelacion;

        IF NOT EXISTS (SELECT 1 FROM #congelar)
        BEGIN
            SELECT 'No hay facturas vigentes para congelar' AS respuesta;
            RETURN;
        END

        INSERT INTO dbo.gim_con_fac (con_con_fac, num_fac_con, fec_ini_con, fec_ter_con, des_con, desc_mot_cong, con_sucursal, con_modificado,
                                     con_sede, bool_modificado_replica, cdgimnasio, con_fkdia_codigo, bits_replica)
        SELECT numero, factura, @fechainicio_congelacion, @fechafin_congelacion, 0, @motivo, sucursal, 1, sucursal, 1, @cdgimnasio, dian, '1'
        FROM #congelar;

        UPDATE dbo.gim_planes_usuario
        SET plusu_fecha_vcto = DATEADD(DAY, @dias, plusu_fecha_vcto), plusu_dias_congelados = ISNULL(plusu_dias_congelados, 0) + @dias, plusu_modificado = 1
        WHERE cdgimnasio = @cdgimnasio
          AND EXISTS (SELECT 1 FROM #congelar c WHERE c.factura = plusu_numero_fact AND c.sucursal = plusu_sucursal AND c.dian = plusu_fkdia_codigo);

        SELECT ISNULL(s.suc_strNombre, CAST(c.sucursal AS VARCHAR(20))) AS Sucursal, COUNT(*) AS intcantidadCongelacion,
               MIN(c.factura) AS intdesde_fac, MAX(c.factura) AS inthasta_fac, MIN(c.numero) AS id, GETDATE() AS fechaRegistro,
               CONVERT(VARCHAR(10), @fechainicio_congelacion, 103) AS fechainicio_congelacion, CONVERT(VARCHAR(10), @fechafin_congelacion, 103) AS fechafin_congelacion,
               @dias AS dias_congelados, @identificacion_usuario AS identificacion_usuario, @nombre_usuario AS nombre_usuario
        FROM #congelar c
            LEFT JOIN dbo.gim_sucursales s ON s.suc_intpkIdentificacion = c.sucursal AND s.cdgimnasio = @cdgimnasio
        GROUP BY c.sucursal, s.suc_strNombre;
    END
    ELSE IF @accion = 'DesCongelacionMasiva'
    BEGIN
        SELECT cf.num_fac_con AS factura, cf.con_sucursal AS sucursal, cf.con_fkdia_codigo AS dian, cf.con_con_fac AS numero,
               CASE WHEN cf.fec_ter_con > CASE WHEN cf.fec_ini_con > @hoy THEN cf.fec_ini_con ELSE @hoy END
                    THEN DATEDIFF(DAY, CASE WHEN cf.fec_ini_con > @hoy THEN cf.fec_ini_con ELSE @hoy END, cf.fec_ter_con) ELSE 0 END AS sin_usar
        INTO #descongelar
        FROM dbo.gim_con_fac cf
        WHERE cf.cdgimnasio = @cdgimnasio AND (@intsucursal = 0 OR cf.con_sucursal = @intsucursal) AND cf.des_con = 0 AND cf.fec_ter_con >= @hoy;

        UPDATE dbo.gim_con_fac
        SET des_con = 1, fec_ter_con = @hoy, con_modificado = 1
        WHERE cdgimnasio = @cdgimnasio
          AND EXISTS (SELECT 1 FROM #descongelar d WHERE d.numero = con_con_fac AND d.sucursal = con_sucursal);

        UPDATE dbo.gim_planes_usuario
        SET plusu_fecha_vcto = DATEADD(DAY, -(SELECT SUM(d.sin_usar) FROM #descongelar d WHERE d.factura = plusu_numero_fact AND d.sucursal = plusu_sucursal AND d.dian = plusu_fkdia_codigo), plusu_fecha_vcto),
            plusu_dias_congelados = ISNULL(plusu_dias_congelados, 0) - (SELECT SUM(d.sin_usar) FROM #descongelar d WHERE d.factura = plusu_numero_fact AND d.sucursal = plusu_sucursal AND d.dian = plusu_fkdia_codigo),
            plusu_modificado = 1
        WHERE cdgimnasio = @cdgimnasio
          AND EXISTS (SELECT 1 FROM #descongelar d WHERE d.factura = plusu_numero_fact AND d.sucursal = plusu_sucursal AND d.dian = plusu_fkdia_codigo);

        SELECT factura, sucursal, dian, sin_usar AS dias_devueltos FROM #descongelar;
    END
END
GO
