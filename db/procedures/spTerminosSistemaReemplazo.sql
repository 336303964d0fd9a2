-- dbo.spTerminosSistemaReemplazo: the gym's own wording for the system terms (gim_terminos_sistema, e.g. term 1
-- "Nit", 2 "Cortesia", 3 "Sexo") kept in gim_terminos_sistema_reemplazo. Called by TerminosSistemaBll.getTerminoSistema
-- (@action, @id, @cdgimnasio, @descripcion). Branches:
--   ConsultaGymTerminoSistemReemplazo @cdgimnasio (the Cliente_/Empleado_ master pages, EmpresasClientes,
--     Configuraciones): the gym's replacements, read as IDTermino and Descripcion (first row per IDTermino used).
--   ConsultaTerminoSistemReemplazo @cdgimnasio (Configuraciones.ConsultaTerminoSistemaReemplazo): every system term
--     with the gym's replacement, read as IDTermino, IDRemplazo and Descripcion.
-- Configuraciones.AccionesTerminoSistemaReemplazo passes an action string from the page's script, which no file
-- holds; it has no branch here.
CREATE PROCEDURE dbo.spTerminosSistemaReemplazo
    @action VARCHAR(50),
    @id INT = 0,
    @cdgimnasio INT = 0,
    @descripcion VARCHAR(100) = NULL
AS
BEGIN
    SET NOCOUNT ON;

    IF @action = 'ConsultaGymTerminoSistemReemplazo'
    BEGIN
        SELECT r.id AS IDRemplazo, r.fkTerminoSistema AS IDTermino, r.descripcion AS Descripcion
        FROM dbo.gim_terminos_sistema_reemplazo r
        WHERE r.cdgimnasio = @cdgimnasio
          AND COALESCE(r.estado, 1) = 1
        ORDER BY r.fkTerminoSistema, r.id;
    END

    IF @action = 'ConsultaTerminoSistemReemplazo'
    BEGIN
        SELECT t.id AS IDTermino, r.id AS IDRemplazo, COALESCE(r.descripcion, t.descripcion) AS Descripcion
        FROM dbo.gim_terminos_sistema t
        LEFT JOIN dbo.gim_terminos_sistema_reemplazo r
               ON r.fkTerminoSistema = t.id AND r.cdgimnasio = @cdgimnasio AND COALESCE(r.estado, 1) = 1
        ORDER BY t.id;
    END
END
GO
