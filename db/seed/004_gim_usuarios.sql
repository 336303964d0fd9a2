-- The user of the first employee, with the administrator profile (usu_perfil 1: AdminBll and
-- spUser_Empleados look for @perfil 1; 2 is a client, 3 a company). usu_contrasena is stored as the
-- code stores and compares it: NorriVo.Core.Helpers.CryptoMD5.GetMD5 of the password "norrivo"
-- (computed by running that helper), compared by AdminBll.LoginAdminSOLNOTRA and
-- UsuariosBll.validarUsuario. estado "Activo" as Usuarios.aspx.cs and Registro.aspx.cs write it.
-- Sign in with user "admin" (or document 1000000001) and password "norrivo".
INSERT INTO dbo.gim_usuarios (usu_documento, usu_usuario, usu_contrasena, usu_perfil, usu_modificado, bool_modificado_replica, nombre, email, estado, bits_replica, claveTemporal)
VALUES ('1000000001', 'admin', '8e7fca10040318874e36f6d10efe5363', 1, 1, 0, 'Administrador NorriVo', 'admin@norrivo.local', 'Activo', '', 0);
GO
