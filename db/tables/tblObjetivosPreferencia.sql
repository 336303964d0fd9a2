-- dbo.tblObjetivosPreferencia: mapped by tblObjetivosPreferencia (001_NorriVoCore/src/DAL/DBMLHelper.cs)
CREATE TABLE [dbo].[tblObjetivosPreferencia] (
    [intPkObjetivosPreferencia] INT IDENTITY(1,1) NOT NULL,
    [intFkPreferencia] INT NOT NULL,
    [intFkObjetivo] INT NOT NULL,
    [intEmpresa] INT NOT NULL,
    [bitActivo] BIT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    CONSTRAINT [PK_tblObjetivosPreferencia] PRIMARY KEY ([intPkObjetivosPreferencia])
);
GO
