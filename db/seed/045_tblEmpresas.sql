-- Gym 1 (IdMelleTia 1, seed 001) as a company of the central platform, written as AdminGimnasios.aspx.cs registers a
-- gym there (CrearEmpresa: type 2, description "Gimnasio " + name, the four module flags on). The platform's
-- InformacionEmpresas answers the gym's modules from it (RegistrarSesion.asignarPermisos refuses a gym without it).
-- A company row is no plan: no plan, plan detail or plan payment row goes with it, the licence stays refused.
SET IDENTITY_INSERT dbo.tblEmpresas ON;
GO
INSERT INTO dbo.tblEmpresas (intpkIdEmpresa, intfkIdTipoEmpresa, strNombre, strNit, strTelefono, strDireccion, strPaginaWeb, bitActualizacionDatos, bitClasesReservas, bitInformesGerenciales, bitCompras, strDescripcion, intfkEstado)
VALUES (1, 2, 'NorriVo', '900000001', '6010000000', 'Calle 1 # 1-1', '', 1, 1, 1, 1, 'Gimnasio NorriVo', 17);
GO
SET IDENTITY_INSERT dbo.tblEmpresas OFF;
GO
