-- dbo.spPeriodDetailBuy: the collection periods of an administration fee (PeriodDetailBuy; AdministrationBll.DetallePeriodo,
-- the staff configuration page's fee save), by @strAction: Delete the periods of fee @afc_intId; Insert one period
-- (first and last month, month collected), numbered by gym.
CREATE PROCEDURE dbo.spPeriodDetailBuy
    @cdgimnasio INT,
    @afc_intId INT,
    @strAction VARCHAR(20),
    @pdb_intInitialMonthPeriod INT = 0,
    @pdb_intFinalMonthPeriod INT = 0,
    @pdb_intCashingMonth INT = 0,
    @pdb_strModifiedUser VARCHAR(100) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    IF @strAction = 'Delete'
        DELETE FROM dbo.PeriodDetailBuy WHERE cdgimnasio = @cdgimnasio AND afc_intId = @afc_intId;
    ELSE IF @strAction = 'Insert'
        INSERT INTO dbo.PeriodDetailBuy (pdb_intId, afc_intId, pdb_intInitialMonthPeriod, pdb_intFinalMonthPeriod, pdb_intCashingMonth,
                                         pdb_strModifiedUser, pdb_dtmModifiedDate, pdb_bitModified, cdgimnasio, bits_replica)
        SELECT ISNULL(MAX(pdb_intId), 0) + 1, @afc_intId, @pdb_intInitialMonthPeriod, @pdb_intFinalMonthPeriod, @pdb_intCashingMonth,
               ISNULL(@pdb_strModifiedUser, ''), GETDATE(), 1, @cdgimnasio, '111111111111111111111111111111'
        FROM dbo.PeriodDetailBuy WHERE cdgimnasio = @cdgimnasio;
END
GO
