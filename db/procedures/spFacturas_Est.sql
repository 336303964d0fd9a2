-- dbo.spFacturas_Est: the action the billing screens post for one invoice (gim_planes_usuario, number
-- @plusu_numero_fact of resolution @plusu_fkdia_codigo): AppCode/AccionesFactura (invoice and information pages),
-- the selective and mass unfreeze (Empleado_Modulo_Facturacion.DescongelacionSelectiva) and the start/expiry date change (.GuardarFechaIniFacCortesias). Dates come
-- as "yyyy/MM/dd" text. Actions (@strTipoAccionUpd):
--   Anular       the invoice is annulled with the reason @plusu_descripc_anulada, today, by @plusu_usuario;
--   Congelar     a freeze (gim_con_fac) from @plusu_fecha_inicio to @plusu_fecha_vcto with the reason; the plan's
--                expiry moves on by @plusu_dias_congelados days (when none is given, the freeze's days from the first
--                to the last);
--   Descongelar  the open freezes end (on @fHasta, today when not given) and the plan takes the dates given and
--                @plusu_dias_congelados; with no expiry given, its expiry and frozen days go back by the frozen days
--                not yet used (all the days from the first to the last of a freeze not begun, the days a freeze typed
--                for its dates added);
--   any other (CambiarFechaInicio, the expiry change) the plan takes the dates given, and the tickets when given.
-- The callers read no result.
CREATE PROCEDURE dbo.spFacturas_Est
    @strTipoAccionUpd VARCHAR(50),
    @plusu_fecha_inicio VARCHAR(20) = NULL,
    @plusu_fecha_vcto VARCHAR(20) = NULL,
    @plusu_numero_fact VARCHAR(20) = NULL,
    @plusu_fkdia_codigo INT = 0,
    @plusu_dias_congelados INT = 0,
    @cdgimnasio INT,
    @plusu_descripc_anulada VARCHAR(2000) = '',
    @idsucursal INT = 0,
    @plusu_usuario VARCHAR(50) = NULL,
    @plusu_tiq_disponible INT = NULL,
    @plusu_tiq_disponibleEnt INT = NULL,
    @fHasta VARCHAR(20) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @factura INT = CAST(@plusu_numero_fact AS INT);
    DECLARE @inicio DATETIME = CASE WHEN ISNULL(@plusu_fecha_inicio, '') = '' THEN NULL ELSE CONVERT(DATETIME, @plusu_fecha_inicio, 111) END;
    DECLARE @vcto DATETIME = CASE WHEN ISNULL(@plusu_fecha_vcto, '') = '' THEN NULL ELSE CONVERT(DATETIME, @plusu_fecha_vcto, 111) END;
    DECLARE @dias INT = ISNULL(@plusu_dias_congelados, 0);

    IF @strTipoAccionUpd = 'Anular'
    BEGIN
        UPDATE dbo.gim_planes_usuario
        SET plusu_est_anulada = 1, plusu_descripc_anulada = @plusu_descripc_anulada, plusu_fecha_anulada = GETDATE(),
            plusu_usuario = ISNULL(@plusu_usuario, plusu_usuario), plusu_modificado = 1
        WHERE cdgimnasio = @cdgimnasio AND plusu_numero_fact = @factura AND plusu_fkdia_codigo = @plusu_fkdia_codigo;
    END
    ELSE IF @strTipoAccionUpd = 'Congelar'
    BEGIN
        IF @dias = 0 AND @inicio IS NOT NULL AND @vcto IS NOT NULL
            SET @dias = DATEDIFF(DAY, @inicio, @vcto) + 1;
        INSERT INTO dbo.gim_con_fac (con_con_fac, num_fac_con, fec_ini_con, fec_ter_con, des_con, desc_mot_cong, con_sucursal, con_modificado,
                                     con_sede, bool_modificado_replica, cdgimnasio, con_fkdia_codigo, bits_replica)
        SELECT ISNULL(MAX(con_con_fac), 0) + 1, @factura, @inicio, @vcto, 0, @plusu_descripc_anulada, @idsucursal, 1,
               @idsucursal, 1, @cdgimnasio, @plusu_fkdia_codigo, '1'
        FROM dbo.gim_con_fac WHERE cdgimnasio = @cdgimnasio AND con_sucursal = @idsucursal;
        UPDATE dbo.gim_planes_usuario
        SET plusu_fecha_vcto = DATEADD(DAY, @dias, plusu_fecha_vcto), plusu_dias_congelados = ISNULL(plusu_dias_congelados, 0) + @dias, plusu_modificado = 1
        WHERE cdgimnasio = @cdgimnasio AND plusu_numero_fact = @factura AND plusu_fkdia_codigo = @plusu_fkdia_codigo;
    END
    ELSE
    BEGIN
        DECLARE @hoy DATETIME = CAST(GETDATE() AS DATE);
        DECLARE @sinUsar INT = 0;
        IF @strTipoAccionUpd = 'Descongelar'
        BEGIN
            IF @vcto IS NULL
                SELECT @sinUsar = ISNULL(SUM(CASE WHEN fec_ini_con > @hoy THEN DATEDIFF(DAY, fec_ini_con, fec_ter_con) + 1
                                                  WHEN fec_ter_con > @hoy THEN DATEDIFF(DAY, @hoy, fec_ter_con) ELSE 0 END), 0)
                FROM dbo.gim_con_fac
                WHERE cdgimnasio = @cdgimnasio AND num_fac_con = @factura AND con_fkdia_codigo = @plusu_fkdia_codigo AND des_con = 0;
            UPDATE dbo.gim_con_fac
            SET des_con = 1, fec_ter_con = CASE WHEN ISNULL(@fHasta, '') = '' THEN CAST(GETDATE() AS DATE) ELSE CONVERT(DATETIME, @fHasta, 111) END, con_modificado = 1
            WHERE cdgimnasio = @cdgimnasio AND num_fac_con = @factura AND con_fkdia_codigo = @plusu_fkdia_codigo AND des_con = 0;
        END
        UPDATE dbo.gim_planes_usuario
        SET plusu_fecha_inicio = ISNULL(@inicio, plusu_fecha_inicio), plusu_fecha_vcto = ISNULL(@vcto, DATEADD(DAY, -@sinUsar, plusu_fecha_vcto)),
            plusu_dias_congelados = CASE WHEN @strTipoAccionUpd <> 'Descongelar' THEN plusu_dias_congelados
                                         WHEN @vcto IS NULL THEN ISNULL(plusu_dias_congelados, 0) - @sinUsar ELSE @dias END,
            plusu_tiq_disponible = ISNULL(@plusu_tiq_disponible, plusu_tiq_disponible),
            plusu_intcantidadtotaltiquetes = ISNULL(@plusu_tiq_disponibleEnt, plusu_intcantidadtotaltiquetes),
            plusu_modificado = 1
        WHERE cdgimnasio = @cdgimnasio AND plusu_numero_fact = @factura AND plusu_fkdia_codigo = @plusu_fkdia_codigo;
    END
END
GO
