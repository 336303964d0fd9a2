-- dbo.tblAntecedentesDeportivos: mapped by tblAntecedentesDeportivos (001_NorriVoCore/src/DAL/tblAntecedentesDeportivos.cs)
CREATE TABLE [dbo].[tblAntecedentesDeportivos] (
    [intPkAntecedenteDeportivo] INT IDENTITY(1,1) NOT NULL,
    [strDescripcion] NVARCHAR(200) NOT NULL,
    [intEmpresa] INT NOT NULL,
    [bitActivo] BIT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    CONSTRAINT [PK_tblAntecedentesDeportivos] PRIMARY KEY ([intPkAntecedenteDeportivo])
);
GO
