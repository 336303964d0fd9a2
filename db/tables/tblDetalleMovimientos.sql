-- dbo.tblDetalleMovimientos: the central platform's audit of its administration pages (MelleTiaControler
-- dDetalleMovimientos.Guardar, UspTransaccionestblDetalleMovimientos; eDetalleMovimientos): the movement
-- (15/16 role saved/updated, 8 role detail updated, 19/20 user saved/updated), who did it (a client company's user
-- or a platform user), the record affected and its text before and after.
CREATE TABLE [dbo].[tblDetalleMovimientos] (
    [intpkIdDetalleMovimiento] INT IDENTITY(1,1) NOT NULL,
    [intfkIdMovimiento] INT NOT NULL,
    [intfkIdUsuarioCliente] INT NULL,
    [intfkIdUsuarioSolnotraAvance] INT NULL,
    [intIdAfectado] INT NULL,
    [dtmFecha] DATETIME NOT NULL,
    [srtRegistroAntes] VARCHAR(MAX) NULL,
    [srtRegistroDespues] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_tblDetalleMovimientos] PRIMARY KEY ([intpkIdDetalleMovimiento])
);
GO
