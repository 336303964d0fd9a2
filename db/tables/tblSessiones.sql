-- dbo.tblSessiones: the open session of each central-platform user (one row a user, dtmFecha its last
-- activity), kept by UspTransaccionestblSessiones (dMelleTia GuardarSession, ActualizarSession,
-- EliminarSession, ConsultarSessionPorIdUsuaio, CantConectadosPorEmpresaAplicacion). No rows.
CREATE TABLE [dbo].[tblSessiones] (
    [intpkIdSession] INT IDENTITY(1,1) NOT NULL,
    [intfkIdUsuario] INT NOT NULL,
    [dtmFecha] DATETIME NOT NULL,
    CONSTRAINT [PK_tblSessiones] PRIMARY KEY ([intpkIdSession])
);
GO
