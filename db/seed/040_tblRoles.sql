-- The profile of gym 1's administrator on the central platform: role 4 (the gym's IdRolEmpleado, seed 001, and the
-- role of the central administrator user 1, seed 005) of company 1 for NorriVo (application 8, see seed 041). Its
-- forms are in seed 042. State 13: active, as Empleado/Seguridad/Profiles.aspx.cs saves a profile.
SET IDENTITY_INSERT dbo.tblRoles ON;
GO
INSERT INTO dbo.tblRoles (intpkIdRol, intfkIdAplicacion, intfkIdEmpresa, strNombre, strDescripcion, intfkEstado)
VALUES (4, 8, 1, 'Administrador', 'Administrador del gimnasio', 13);
GO
SET IDENTITY_INSERT dbo.tblRoles OFF;
GO
