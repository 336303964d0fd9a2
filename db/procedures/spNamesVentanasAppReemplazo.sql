-- dbo.spNamesVentanasAppReemplazo: the gym's own names (Spanish, English) for the mobile app's windows
-- (gim_names_ventanas_app), kept in gim_ventanas_app_reemplazo. Called by TerminosSistemaBll.getNameVentanaApp (@action,
-- @id, @cdgimnasio, @nombreEsp, @nombreIng) from Empleado/Configuracion/Configuraciones:
--   ConsultaNameVentanasAppReemplazo @cdgimnasio: every window with the gym's names, read as nombreEsp, nombreIng,
--     IDRemplazoVentana, IDNameVentana (the window's own name where the gym has none).
--   ConsultaGymNameVentanaAppReemplazo: the gym's replacements; the page passes the gym in @id (and 0 in @cdgimnasio).
-- AccionesVentanaAppReemplazo passes an action string from the page's script, which no file holds; it has no branch
-- here (as in dbo.spTerminosSistemaReemplazo).
CREATE PROCEDURE dbo.spNamesVentanasAppReemplazo
    @action VARCHAR(50),
    @id INT = 0,
    @cdgimnasio INT = 0,
    @nombreEsp VARCHAR(200) = NULL,
    @nombreIng VARCHAR(200) = NULL
AS
BEGIN
    SET NOCOUNT ON;

    IF @action = 'ConsultaNameVentanasAppReemplazo'
        SELECT v.id AS IDNameVentana, r.id AS IDRemplazoVentana,
               COALESCE(r.nombreEsp, v.nombre_ventana) AS nombreEsp, COALESCE(r.nombreIng, v.nombre_ventana) AS nombreIng
        FROM dbo.gim_names_ventanas_app v
        LEFT JOIN dbo.gim_ventanas_app_reemplazo r
               ON r.fkNombreVentana = v.id AND r.cdgimnasio = @cdgimnasio AND COALESCE(r.estado, 1) = 1
        ORDER BY v.id;

    IF @action = 'ConsultaGymNameVentanaAppReemplazo'
        SELECT r.id AS IDRemplazoVentana, r.fkNombreVentana AS IDNameVentana, r.nombreEsp, r.nombreIng
        FROM dbo.gim_ventanas_app_reemplazo r
        WHERE r.cdgimnasio = @id AND COALESCE(r.estado, 1) = 1
        ORDER BY r.fkNombreVentana, r.id;
END
GO
