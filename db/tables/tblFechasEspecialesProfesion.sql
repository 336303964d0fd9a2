-- dbo.tblFechasEspecialesProfesion: mapped by tblFechasEspecialesProfesion (001_NorriVoCore/src/DAL/tblFechasEspecialesProfesion.cs)
CREATE TABLE [dbo].[tblFechasEspecialesProfesion] (
    [intfkIdProfesion] SMALLINT NOT NULL,
    [cdGimnasio] INT NOT NULL,
    [dtmFechaEspecial] DATETIME NOT NULL,
    [intpkIdFechaEspecial] INT IDENTITY(1,1) NOT NULL,
    CONSTRAINT [PK_tblFechasEspecialesProfesion] PRIMARY KEY ([intpkIdFechaEspecial])
);
GO
