-- The central platform's user of the first employee (1000000001, user "admin") of company IdMelleTia 1
-- (gym 1). The central platform's stand-in (stubs/wsMelleTia, ValidarLogueoUsuarioPorEmpresa) checks
-- employee sign-in against this table. Written as the project's code writes a company user:
-- strClave as AdministrarUsuarios.aspx.cs stores it, MelleTiaControler.nEncriptaDesdencripta.Encriptar
-- of the password "norrivo" (computed by running that helper), compared by
-- UspTransaccionestblUsuariosClientes (IniciarSesion); intfkEstado 17 as UsuarioInsert.aspx.cs
-- registers a gym employee's user (the procedures treat 18 as not active); intfkIdRol 4, the gym's
-- IdRolEmpleado. intFkSucursal NULL: every branch (Empleado/Principal/Default.aspx.cs reads it as 0).
-- Sign in with user "admin" (or document 1000000001) and password "norrivo".
INSERT INTO dbo.tblUsuariosClientes (intfkIdEmpresa, intfkIdRol, strNombreUsuario, strCedula, strNombres, strApellidos, bitGenero, strClave, strCorreo, intfkEstado, bitEsAdministrador)
VALUES (1, 4, 'admin', '1000000001', 'Administrador', 'NorriVo', 0, '0fXB0cjJb0rJzQtd8ETyow==', 'admin@norrivo.local', 17, 1);
GO
