-- dbo.tblFechasEspeciales: mapped by tblFechasEspeciales (001_NorriVoCore/src/DAL/tblFechasEspeciales.cs)
CREATE TABLE [dbo].[tblFechasEspeciales] (
    [cdGimnasio] INT NOT NULL,
    [dtmFechaEspecial] DATETIME NULL,
    [intAno] SMALLINT NOT NULL,
    [intidTipoFecha] SMALLINT NOT NULL,
    [intpkIdFechaEspecial] INT IDENTITY(1,1) NOT NULL,
    CONSTRAINT [PK_tblFechasEspeciales] PRIMARY KEY ([intpkIdFechaEspecial])
);
GO
