-- dbo.spFacturas_Est_Esp: spFacturas_Est for a courtesy or subscriber plan (gim_planes_usuario_especiales, numbered
-- per gym by plusu_numero_fact; freezes in gim_con_fac_esp), with the parameters AccionesFactura.EjecutarEspecial
-- sends (courtesy, subscriber and billing pages) and the same actions: Anular, Congelar, Descongelar (with no expiry
-- given, the expiry and frozen days go back by the frozen days not yet used, as spFacturas_Est's), and any
-- other (date changes) setting the dates given, and the tickets when given (the billing page's expiry change sends
-- both counts). The callers read no result.
CREATE PROCEDURE dbo.spFacturas_Est_Esp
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
        UPDATE dbo.gim_planes_usuario_especiales
        SET plusu_est_anulada = 1, plusu_descripc_anulada = @plusu_descripc_anulada, plusu_fecha_anulada = GETDATE(),
            plusu_usuario = ISNULL(@plusu_usuario, plusu_usuario), plusu_modificado = 1
        WHERE cdgimnasio = @cdgimnasio AND plusu_numero_fact = @factura;
    END
    ELSE IF @strTipoAccionUpd = 'Congelar'
    BEGIN
        IF @dias = 0 AND @inicio IS NOT NULL AND @vcto IS NOT NULL
            SET @dias = DATEDIFF(DAY, @inicio, @vcto) + 1;
        INSERT INTO dbo.gim_con_fac_esp (con_con_fac, num_fac_con, fec_ini_con, fec_ter_con, des_con, desc_mot_cong, con_esp_modificado,
                                         con_esp_sede, con_intfkSucursal, bool_modificado_replica, cdgimnasio, bits_replica)
        SELECT ISNULL(MAX(con_con_fac), 0) + 1, @factura, @inicio, @vcto, 0, @plusu_descripc_anulada, 1,
               @idsucursal, @idsucursal, 1, @cdgimnasio, '1'
        FROM dbo.gim_con_fac_esp WHERE cdgimnasio = @cdgimnasio AND con_intfkSucursal = @idsucursal;
        UPDATE dbo.gim_planes_usuario_especiales
        SET plusu_fecha_vcto = DATEADD(DAY, @dias, plusu_fecha_vcto), plusu_dias_congelados = ISNULL(plusu_dias_congelados, 0) + @dias, plusu_modificado = 1
        WHERE cdgimnasio = @cdgimnasio AND plusu_numero_fact = @factura;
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
                FROM dbo.gim_con_fac_esp
                WHERE cdgimnasio = @cdgimnasio AND num_fac_con = @factura AND des_con = 0;
            UPDATE dbo.gim_con_fac_esp
            SET des_con = 1, fec_ter_con = CASE WHEN ISNULL(@fHasta, '') = '' THEN CAST(GETDATE() AS DATE) ELSE CONVERT(DATETIME, @fHasta, 111) END, con_esp_modificado = 1
            WHERE cdgimnasio = @cdgimnasio AND num_fac_con = @factura AND des_con = 0;
        END
        UPDATE dbo.gim_planes_usuario_especiales
        SET plusu_fecha_inicio = ISNULL(@inicio, plusu_fecha_inicio), plusu_fecha_vcto = ISNULL(@vcto, DATEADD(DAY, -@sinUsar, plusu_fecha_vcto)),
            plusu_dias_congelados = CASE WHEN @strTipoAccionUpd <> 'Descongelar' THEN plusu_dias_congelados
                                         WHEN @vcto IS NULL THEN ISNULL(plusu_dias_congelados, 0) - @sinUsar ELSE @dias END,
            plusu_tiq_disponible = ISNULL(@plusu_tiq_disponible, plusu_tiq_disponible),
            plusu_intcantidadtotaltiquetes = ISNULL(@plusu_tiq_disponibleEnt, plusu_intcantidadtotaltiquetes),
            plusu_modificado = 1
        WHERE cdgimnasio = @cdgimnasio AND plusu_numero_fact = @factura;
    END
END
GO
