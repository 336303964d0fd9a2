-- NorriVo as an application of the central platform: application 8, IdAplicacionNorriVo of web.config, the
-- application of the gym's roles and forms. No page of the site creates applications.
SET IDENTITY_INSERT dbo.tblAplicaciones ON;
GO
INSERT INTO dbo.tblAplicaciones (intpkIdAplicacion, strNombre, strDescripcion) VALUES (8, 'NorriVo', 'NorriVo');
GO
SET IDENTITY_INSERT dbo.tblAplicaciones OFF;
GO
