-- dbo.spSaveCompany: registers a company (gym) of the platform (CompanyBll.saveCompany, strConexionSYLATOAdmin, from
-- the administrator's Admin/Gym.aspx and Mantenimiento.aspx createGym; @action 'Add'). The administration database
-- keeps the companies as its gim_gimnasio rows (dbo.spCompany, dbo.spCompanies read them there): 'Add' writes the row
-- of the code @CompanyID with its central id @CompanyIDMelleTia, active, unless the code is already registered (the
-- caller checks that first). The gym's own data is saved afterwards by the administrator's gym form
-- (GimnasioBll.saveNewGym). No gym table holds the application id, the creating user or the date, so they are not kept.
-- A company row is no plan of the gym: no licence row is written.
CREATE PROCEDURE dbo.spSaveCompany
    @action VARCHAR(20),
    @CompanyID INT,
    @CompanyIDMelleTia INT,
    @ApplicationIDMelleTia INT,
    @UserCreation VARCHAR(50) = NULL,
    @DateCreation DATETIME = NULL
AS
BEGIN
    SET NOCOUNT ON;

    IF @action = 'Add' AND NOT EXISTS (SELECT 1 FROM dbo.gim_gimnasio WHERE cdgimnasio = @CompanyID)
        INSERT INTO dbo.gim_gimnasio (cdgimnasio, gim_nit, megas, IdMelleTia, estado)
        VALUES (@CompanyID, '', 0, @CompanyIDMelleTia, 'Activo');
END
GO
