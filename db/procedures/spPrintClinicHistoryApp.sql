-- dbo.spPrintClinicHistoryApp: the print of chosen consultations for the API (caller:
-- PrintClinicHistoryBll.printClinicHistoryAPI, read by the same getPrintClinicHistory as the site's print), so it
-- answers what spPrintClinicHistory answers.
CREATE PROCEDURE dbo.spPrintClinicHistoryApp
    @consultations VARCHAR(MAX),
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;
    EXEC dbo.spPrintClinicHistory @consultations = @consultations, @cdgimnasio = @cdgimnasio;
END
GO
