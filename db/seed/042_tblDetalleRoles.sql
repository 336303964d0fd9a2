-- The gym administrator's profile (role 4 of company 1, seed 040) may enter and use every staff form (seed 041),
-- as a gym's administrator has them: the central administrator user 1 (seed 005) passes the permission checks of the
-- staff pages (UspTransaccionesWsMelleTia PermisosPorUsuario, consultaFormularioPerfiles of stubs/wsMelleTia).
INSERT INTO dbo.tblDetalleRoles (intfkIdRol, intfkIdFormulario, bitIngresar, bitGuardar, bitModificar, bitEliminar, bitExportar, bitImprimir)
SELECT 4, f.intpkIdFormulario, 1, 1, 1, 1, 1, 1
FROM dbo.tblFormularios f
WHERE f.intfkIdAplicacion = 8 AND f.intpkIdFormulario <= 232;
GO
