-- dbo.spUSUARIOS_SYLATO: the platform's general register of users, in the administration database
-- (strConexionSYLATOAdmin), which holds the same gim_usuarios table as the gym's database
-- (db/load-order.txt). Branch written (the one the member sign-up reaches):
--   Insertar: CompanyBll.InsertarUsuarioGeneral, called by UsuariosBll.Insert right after it saved a
--     new user in the gym's database (Autoregistro/Datos.aspx, Registro.aspx,
--     Cliente/Principal/IniciaSession.aspx RegistrodeCliente). Registers the same user (@documento,
--     @usuario, @contrasena as stored, @nombre, @email) when the register has no user with that
--     document; the caller reads no result. The register has no profile parameter: its users are the
--     members that sign in to the gyms (usu_perfil 2, as every caller of this branch saves them).
-- The other actions that callers pass (ConsultaUsuarioGym, ConsultaUsuarioApp,
-- ConsultaUsuariosAppGenericaNewVr[ByGym], ConsultaInfoGym[ById], ConsultaUsuarioApp_EliminacionDatos,
-- CambiarEstado_EliminacionDatos_APP) are not written here: they return nothing.
CREATE PROCEDURE dbo.spUSUARIOS_SYLATO
    @Accion VARCHAR(100),
    @documento VARCHAR(15) = NULL,
    @usuario VARCHAR(50) = NULL,
    @nombre NVARCHAR(250) = NULL,
    @contrasena VARCHAR(200) = NULL,
    @email NVARCHAR(250) = NULL,
    @cdgimansio INT = NULL
AS
BEGIN
    SET NOCOUNT ON;

    IF @Accion = 'Insertar'
    BEGIN
        IF NOT EXISTS (SELECT 1 FROM dbo.gim_usuarios WHERE LTRIM(RTRIM(usu_documento)) = LTRIM(RTRIM(@documento)))
            INSERT INTO dbo.gim_usuarios (usu_documento, usu_usuario, usu_contrasena, usu_perfil, usu_modificado, bool_modificado_replica, nombre, email, estado, bits_replica)
            VALUES (@documento, @usuario, @contrasena, 2, 1, 1, @nombre, @email, 'Activo', '111111111111111111111111111111');
    END
END
GO
