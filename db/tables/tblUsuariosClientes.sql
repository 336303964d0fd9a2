-- dbo.tblUsuariosClientes: the users of the central platform's client companies (the gyms' staff). Read by
-- UspTransaccionestblUsuariosClientes at employee sign-in (Empleado/Default.aspx.cs: intfkEstado 18 =
-- not active, intfkIdEmpresa, strCedula; RegistrarSesion.registrarInicioSesion_Empleado: intpkIdUsuario,
-- intFkSucursal). Columns as eUsuariosClientes and the procedure's parameters name them. No rows.
CREATE TABLE [dbo].[tblUsuariosClientes] (
    [intpkIdUsuario] INT IDENTITY(1,1) NOT NULL,
    [intfkIdEmpresa] INT NOT NULL,
    [intfkIdRol] INT NULL,
    [strNombreUsuario] VARCHAR(50) NOT NULL,
    [strCedula] VARCHAR(20) NOT NULL,
    [strNombres] VARCHAR(100) NULL,
    [strApellidos] VARCHAR(100) NULL,
    [bitGenero] BIT NULL,
    [strClave] VARCHAR(200) NULL,
    [strCorreo] VARCHAR(250) NULL,
    [dtmFechaInactivacion] DATETIME NULL,
    [intfkEstado] INT NOT NULL,
    [bitEsAdministrador] BIT NULL,
    [intFkSucursal] INT NULL,
    [bitCC] BIT NULL,
    CONSTRAINT [PK_tblUsuariosClientes] PRIMARY KEY ([intpkIdUsuario])
);
GO
