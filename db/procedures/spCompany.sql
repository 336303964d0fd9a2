-- dbo.spCompany: one company (gym) of the platform by its code (CompanyBll.get and CompanyBll.validateCompany,
-- strConexionSYLATOAdmin; Admin/Gym.aspx createGym, and the gym-connection, streaming and user paths that call
-- CompanyBll.get). @companyID is the gym code (cdgimnasio). The caller maps the row onto eCompany: companyID,
-- companyIDMelleTia, applicationID, TokenFCM. The administration database holds the same gyms as the gym data
-- (db/load-order.txt), so the company is its gim_gimnasio row; applicationID is 8, the application id the code
-- registers companies with (CompanyBll.saveCompany) and asks the central platform with; no table holds a push
-- token, so TokenFCM is NULL. No row when the code is unknown.
CREATE PROCEDURE dbo.spCompany
    @companyID INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT g.cdgimnasio AS companyID,
           ISNULL(g.IdMelleTia, 0) AS companyIDMelleTia,
           8 AS applicationID,
           CAST(NULL AS VARCHAR(500)) AS TokenFCM
    FROM dbo.gim_gimnasio g
    WHERE g.cdgimnasio = @companyID;
END
GO
