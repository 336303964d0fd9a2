-- dbo.spAdministration: the administration fee of the gym (AdminFeeConfiguration, its additional charges in
-- ConfigDetailAdditionalCashingToAdmin and its collection periods in PeriodDetailBuy), for AdministrationBll.
-- @action as its callers send it:
--   GetAdminFeeConfig         the fee of additional charge @cashingId (first table) and its periods (second table:
--                             pdb_intInitialMonthPeriod, pdb_intFinalMonthPeriod, pdb_intCashingMonth), read by the
--                             sign-up shop to name the month the fee is collected
--   GetAdministrationCashing  the additional charge (nro_cobro) of the gym's fee that client @clientId owes now: on
--                             the start of the first plan (@dateFirstPlan today or later), or in a collection month
--                             of the fee's periods; no row when none is owed
CREATE PROCEDURE dbo.spAdministration
    @action VARCHAR(50),
    @gymId INT,
    @cashingId INT = 0,
    @dateFirstPlan DATETIME = NULL,
    @clientId VARCHAR(50) = ''
AS
BEGIN
    SET NOCOUNT ON;
    IF @action = 'GetAdminFeeConfig'
    BEGIN
        SELECT a.afc_intId, a.cdgimnasio, a.per_intId, c.nro_cobro, c.cobro_adi_sucursal
        FROM dbo.AdminFeeConfiguration a
        INNER JOIN dbo.ConfigDetailAdditionalCashingToAdmin c ON c.afc_intId = a.afc_intId AND c.cdgimnasio = a.cdgimnasio
        WHERE a.cdgimnasio = @gymId AND c.nro_cobro = @cashingId;
        SELECT p.pdb_intId, p.afc_intId, p.pdb_intInitialMonthPeriod, p.pdb_intFinalMonthPeriod, p.pdb_intCashingMonth
        FROM dbo.PeriodDetailBuy p
        WHERE p.cdgimnasio = @gymId
          AND p.afc_intId IN (SELECT c.afc_intId FROM dbo.ConfigDetailAdditionalCashingToAdmin c WHERE c.cdgimnasio = @gymId AND c.nro_cobro = @cashingId)
        ORDER BY p.pdb_intInitialMonthPeriod;
    END
    ELSE IF @action = 'GetAdministrationCashing'
    BEGIN
        SELECT TOP 1 c.nro_cobro
        FROM dbo.ConfigDetailAdditionalCashingToAdmin c
        INNER JOIN dbo.AdminFeeConfiguration a ON a.afc_intId = c.afc_intId AND a.cdgimnasio = c.cdgimnasio
        WHERE c.cdgimnasio = @gymId
          AND (CAST(@dateFirstPlan AS DATE) >= CAST(GETDATE() AS DATE)
               OR EXISTS (SELECT 1 FROM dbo.PeriodDetailBuy p WHERE p.cdgimnasio = c.cdgimnasio AND p.afc_intId = c.afc_intId
                          AND p.pdb_intCashingMonth = MONTH(GETDATE())))
        ORDER BY c.nro_cobro;
    END
END
GO
