-- dbo.spAdminFeeConfiguration: the gym's administration fee (AdminFeeConfiguration, with the additional charge that
-- collects it in ConfigDetailAdditionalCashingToAdmin; its periods are spPeriodDetailBuy's), for AdministrationBll
-- (the staff configuration page, Empleado/Configuracion/Configuraciones), by @strAction:
--   Insert        a fee of periodicity @per_intId, @afc_intPeriodsNumber periods, charged with additional charge
--                 @nro_cobro of branch @cobro_adi_sucursal; answers its id (first column, as the page reads it);
--   Update        fee @afc_intId takes those values;
--   SelectToGrid  the gym's fees: Codigo, Periodicidad, Numero_de_Periodos, Descripcion, Periodo_Vencido, Estado,
--                 Fecha_Aplica;
--   SeleccionaUno fee @afc_intId: CodigoCuotaAdmin, Descripcion, codigoCobroAdicional, Estado, FechaAplicacion, Periodo,
--                 NumeroPeriodos, Sucursal; then its periods: Mes_Inicial, Mes_Final, Mes_Cobro.
CREATE PROCEDURE dbo.spAdminFeeConfiguration
    @cdgimnasio INT,
    @strAction VARCHAR(50),
    @afc_intId INT = 0,
    @per_intId INT = 0,
    @afc_intPeriodsNumber INT = 0,
    @afc_strDescription VARCHAR(200) = NULL,
    @afc_bitExpirationPeriod BIT = 0,
    @afc_bitState BIT = 1,
    @afc_dtmDateApply DATETIME = NULL,
    @afc_strModifiedUser VARCHAR(100) = NULL,
    @nro_cobro INT = 0,
    @cobro_adi_sucursal INT = 0
AS
BEGIN
    SET NOCOUNT ON;

    IF @strAction = 'Insert'
    BEGIN
        INSERT INTO dbo.AdminFeeConfiguration (cdgimnasio, per_intId, afc_intPeriodsNumber, afc_strDescription, afc_bitExpirationPeriod, afc_bitState,
                                               afc_dtmDateApply, afc_strModifiedUser, afc_dtmModifiedDate)
        VALUES (@cdgimnasio, @per_intId, @afc_intPeriodsNumber, @afc_strDescription, @afc_bitExpirationPeriod, @afc_bitState, @afc_dtmDateApply,
                @afc_strModifiedUser, GETDATE());
        DECLARE @id INT = SCOPE_IDENTITY();
        INSERT INTO dbo.ConfigDetailAdditionalCashingToAdmin (nro_cobro, cobro_adi_sucursal, afc_intId, cdaca_strModifiedUser, cdaca_dtmModifiedDate, cdgimnasio, bits_replica)
        VALUES (@nro_cobro, @cobro_adi_sucursal, @id, ISNULL(@afc_strModifiedUser, ''), GETDATE(), @cdgimnasio, '111111111111111111111111111111');
        SELECT @id AS afc_intId;
    END
    ELSE IF @strAction = 'Update'
    BEGIN
        UPDATE dbo.AdminFeeConfiguration
        SET per_intId = @per_intId, afc_intPeriodsNumber = @afc_intPeriodsNumber, afc_strDescription = @afc_strDescription,
            afc_bitExpirationPeriod = @afc_bitExpirationPeriod, afc_bitState = @afc_bitState, afc_dtmDateApply = @afc_dtmDateApply,
            afc_strModifiedUser = @afc_strModifiedUser, afc_dtmModifiedDate = GETDATE()
        WHERE cdgimnasio = @cdgimnasio AND afc_intId = @afc_intId;
        DELETE FROM dbo.ConfigDetailAdditionalCashingToAdmin WHERE cdgimnasio = @cdgimnasio AND afc_intId = @afc_intId;
        INSERT INTO dbo.ConfigDetailAdditionalCashingToAdmin (nro_cobro, cobro_adi_sucursal, afc_intId, cdaca_strModifiedUser, cdaca_dtmModifiedDate, cdgimnasio, bits_replica)
        VALUES (@nro_cobro, @cobro_adi_sucursal, @afc_intId, ISNULL(@afc_strModifiedUser, ''), GETDATE(), @cdgimnasio, '111111111111111111111111111111');
        SELECT @afc_intId AS afc_intId;
    END
    ELSE IF @strAction = 'SelectToGrid'
        SELECT a.afc_intId AS Codigo, ISNULL(p.per_strDescription, '') AS Periodicidad, a.afc_intPeriodsNumber AS Numero_de_Periodos,
               a.afc_strDescription AS Descripcion, CASE WHEN a.afc_bitExpirationPeriod = 1 THEN 'SI' ELSE 'NO' END AS Periodo_Vencido,
               CASE WHEN a.afc_bitState = 1 THEN 'ACTIVO' ELSE 'INACTIVO' END AS Estado, a.afc_dtmDateApply AS Fecha_Aplica
        FROM dbo.AdminFeeConfiguration a
        LEFT JOIN dbo.Periodicity p ON p.cdgimnasio = a.cdgimnasio AND p.per_intId = a.per_intId
        WHERE a.cdgimnasio = @cdgimnasio
        ORDER BY a.afc_intId;
    ELSE IF @strAction = 'SeleccionaUno'
    BEGIN
        SELECT a.afc_intId AS CodigoCuotaAdmin, a.afc_strDescription AS Descripcion, ISNULL(c.nro_cobro, 0) AS codigoCobroAdicional,
               CAST(ISNULL(a.afc_bitState, 0) AS BIT) AS Estado, a.afc_dtmDateApply AS FechaAplicacion, a.per_intId AS Periodo,
               ISNULL(a.afc_intPeriodsNumber, 0) AS NumeroPeriodos, ISNULL(c.cobro_adi_sucursal, 0) AS Sucursal
        FROM dbo.AdminFeeConfiguration a
        LEFT JOIN dbo.ConfigDetailAdditionalCashingToAdmin c ON c.cdgimnasio = a.cdgimnasio AND c.afc_intId = a.afc_intId
        WHERE a.cdgimnasio = @cdgimnasio AND a.afc_intId = @afc_intId;
        SELECT pdb_intInitialMonthPeriod AS Mes_Inicial, pdb_intFinalMonthPeriod AS Mes_Final, pdb_intCashingMonth AS Mes_Cobro
        FROM dbo.PeriodDetailBuy
        WHERE cdgimnasio = @cdgimnasio AND afc_intId = @afc_intId
        ORDER BY pdb_intInitialMonthPeriod;
    END
END
GO
