-- dbo.spCompanies: the companies (gyms) registered on the platform (CompanyBll.getGyms, through
-- GimnasioBll.ListaDegimnasiosCompany / llenarDDLCompany: Admin/AdminSucursales.aspx, Admin/Empleados.aspx).
-- No parameters; the caller reads companyID of each row and loads that gym from gim_gimnasio. The
-- administration database holds the same gyms as the gym data (db/load-order.txt), so the companies
-- are its gim_gimnasio rows, with their MelleTia id.
CREATE PROCEDURE dbo.spCompanies
AS
BEGIN
    SET NOCOUNT ON;

    SELECT g.cdgimnasio AS companyID,
           g.IdMelleTia AS companyIDMelleTia
    FROM dbo.gim_gimnasio g
    ORDER BY g.cdgimnasio;
END
GO
