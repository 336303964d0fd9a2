-- Gym 1 as a company of the central platform (gim_gimnasio.IdMelleTia 1, seed 001): the company whose roles,
-- role details and users the administration pages list and name (strNombreEmpresa). A company row only: no plan,
-- plan detail or plan payment goes with it, so the licence check still finds no current plan. No page of the site
-- creates companies.
SET IDENTITY_INSERT dbo.tblEmpresas ON;
GO
INSERT INTO dbo.tblEmpresas (intpkIdEmpresa, strNombre, strNit) VALUES (1, 'NorriVo', '900000001');
GO
SET IDENTITY_INSERT dbo.tblEmpresas OFF;
GO
