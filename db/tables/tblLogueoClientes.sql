-- dbo.tblLogueoClientes: the one-time sign-in parameter the central platform leaves for a user before
-- sending them to Empleado/Default.aspx (?IdUsuario=..&strParametro=..). UspTransaccionestblLogueoClientes
-- ListarXIdUsuario returns intIdUsuario, strParametro (column 1, compared with the query string) and
-- EliminarXIdUsuario removes them once used. No rows.
CREATE TABLE [dbo].[tblLogueoClientes] (
    [intpkIdLogueo] INT IDENTITY(1,1) NOT NULL,
    [intIdUsuario] INT NOT NULL,
    [strParametro] VARCHAR(500) NOT NULL,
    [dtmFecha] DATETIME NULL,
    CONSTRAINT [PK_tblLogueoClientes] PRIMARY KEY ([intpkIdLogueo])
);
GO
