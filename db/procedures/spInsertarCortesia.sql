-- dbo.spInsertarCortesia: a web courtesy (PlanesUsuarioEspecialBll.InsertFactura), as the members' courtesy
-- confirmation page (Cliente/Cortesias/ProcesoConfirmacionCortesia) and the sign-up payment answer call it: a courtesy
-- plan (gim_planes_usuario_especiales, not a subscriber plan) of plan @pplusu_codigo_plan for the client, numbered as
-- the gym's courtesies are (the last number plus one, from the gym's first web courtesy number gim_inicio_cortesias_web
-- on), from @pplusu_fecha_inicio for the gym's courtesy days (gim_dias_cortesia; the plan's validity pla_vigencia when
-- the gym sets none), with the gym's courtesy tickets (gim_tiq_cortesia). Answers the courtesy's number (first column).
-- @pplusu_numero_fact (0), the payment's value and reference and the additional value are what the callers send.
CREATE PROCEDURE dbo.spInsertarCortesia
    @pplusu_numero_fact INT = 0,
    @pcdgimnasio INT,
    @pplusu_identifi_cliente VARCHAR(15),
    @pplusu_codigo_plan INT,
    @pplusu_usuario VARCHAR(15),
    @pplusu_valor FLOAT = 0,
    @pplusu_forma_pago NVARCHAR(5) = NULL,
    @pplusu_sucursal INT,
    @pplusu_intfkSucursalPlan INT,
    @pplusu_valor_iva FLOAT = 0,
    @pplusu_fecha_inicio DATETIME,
    @pplusu_sede INT,
    @pdet_valor_pago FLOAT = 0,
    @pdet_comprobante_fp VARCHAR(32) = NULL,
    @pValorAdi_CI FLOAT = 0,
    @pplusu_empresasclientes VARCHAR(50) = '0'
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @numero FLOAT, @dias INT, @tiquetes INT;
    SELECT @numero = ISNULL(MAX(plusu_numero_fact), 0) + 1 FROM dbo.gim_planes_usuario_especiales WHERE cdgimnasio = @pcdgimnasio;
    SELECT @numero = CASE WHEN ISNULL(g.gim_inicio_cortesias_web, 0) > @numero THEN g.gim_inicio_cortesias_web ELSE @numero END,
           @dias = g.gim_dias_cortesia, @tiquetes = ISNULL(g.gim_tiq_cortesia, 0)
    FROM dbo.gim_gimnasio g WHERE g.cdgimnasio = @pcdgimnasio;
    IF @dias IS NULL
        SELECT @dias = ISNULL(pla_vigencia, 0) FROM dbo.gim_planes WHERE cdgimnasio = @pcdgimnasio AND pla_codigo = @pplusu_codigo_plan;

    INSERT INTO dbo.gim_planes_usuario_especiales (cdgimnasio, plusu_numero_fact, plusu_fecha_compra, plusu_identifi_cliente, plusu_codigo_plan,
        plusu_tiq_disponible, plusu_fecha_vcto, plusu_descuento, plusu_usuario, plusu_est_impreso, plusu_est_copia, plusu_est_anulada, plusu_avisado,
        plusu_valor, plusu_forma_pago, plusu_sucursal, plusu_valor_iva, plusu_fecha_inicio, plusu_cantidad, plusu_dias_congelados, plusu_modificado,
        plusu_sede, plusu_intcantidadtotaltiquetes, plusu_intfkSucursalPlan, bool_modificado_replica, plusu_puntosdisponibles, plusu_empresasclientes,
        plusu_bitAbonado, plusu_bitregistroonline, plusu_isWeb, bits_replica)
    VALUES (@pcdgimnasio, @numero, GETDATE(), @pplusu_identifi_cliente, @pplusu_codigo_plan,
        @tiquetes, DATEADD(DAY, ISNULL(@dias, 0), @pplusu_fecha_inicio), 0, @pplusu_usuario, 0, 0, 0, 0,
        @pplusu_valor, @pplusu_forma_pago, @pplusu_sucursal, @pplusu_valor_iva, @pplusu_fecha_inicio, 1, 0, 1,
        @pplusu_sede, @tiquetes, @pplusu_intfkSucursalPlan, 1, 0, @pplusu_empresasclientes,
        0, 1, 1, '1');

    SELECT @numero AS plusu_numero_fact;
END
GO
