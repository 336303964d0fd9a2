-- dbo.spCompanyMelleTia: one company (gym) of the platform by its central platform id (CompanyBll.getbyCompanyMelleTia,
-- read by the mobile app's WSComunicaNetVigente.ConsultarPlanVigente; GimnasioBll.GetgymByIdMelleTiaAdmin reads
-- companyID). @companyID is the central id (gim_gimnasio.IdMelleTia). The same columns as dbo.spCompany (eCompany:
-- companyID, companyIDMelleTia, applicationID, TokenFCM). No row when no gym has that central id.
CREATE PROCEDURE dbo.spCompanyMelleTia
    @companyID INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT g.cdgimnasio AS companyID,
           ISNULL(g.IdMelleTia, 0) AS companyIDMelleTia,
           8 AS applicationID,
           CAST(NULL AS VARCHAR(500)) AS TokenFCM
    FROM dbo.gim_gimnasio g
    WHERE g.IdMelleTia = @companyID;
END
GO
