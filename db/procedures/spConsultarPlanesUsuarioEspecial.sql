-- dbo.spConsultarPlanesUsuarioEspecial: the courtesy / special plans of the clients the web holds
-- (PlanesUsuarioEspecialBll.GuardarPlanesUsuariosEspecialesDT, from WSComunicaNetVigente.InsertarModificarRetornar-
-- PlanesUsuariosEspecialesDT). No parameter; the caller looks each row the desktop sends up in this result by invoice
-- number, gym and branch (the table's key) to choose between spUpdatePlanesUsuarioEspecial and
-- spInsertarPlanesEspecialesRALTEROToSYLATO, so the result holds the table's columns.
CREATE PROCEDURE dbo.spConsultarPlanesUsuarioEspecial
AS
BEGIN
    SET NOCOUNT ON;

    SELECT p.*
    FROM dbo.gim_planes_usuario_especiales p
    ORDER BY p.cdgimnasio, p.plusu_sucursal, p.plusu_numero_fact;
END
GO
