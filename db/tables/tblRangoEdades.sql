-- dbo.tblRangoEdades: mapped by tblRangoEdades (001_NorriVoCore/src/DAL/tblRangoEdades.designer.cs)
CREATE TABLE [dbo].[tblRangoEdades] (
    [intPkIdRangoEdad] INT IDENTITY(1,1) NOT NULL,
    [intRangoInicial] INT NOT NULL,
    [intRangoFinal] INT NOT NULL,
    [bitEstado] BIT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_tblRangoEdades] PRIMARY KEY ([intPkIdRangoEdad])
);
GO
