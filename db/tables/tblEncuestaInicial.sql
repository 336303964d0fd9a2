-- dbo.tblEncuestaInicial: mapped by tblEncuestaInicial (001_NorriVoCore/src/DAL/AlleNorLinqDataBase.Designer.cs)
CREATE TABLE [dbo].[tblEncuestaInicial] (
    [intPkEncuestaInicial] INT IDENTITY(1,1) NOT NULL,
    [strIdCliente] NVARCHAR(15) NOT NULL,
    [intIdSucursal] INT NOT NULL,
    [intEmpresa] INT NOT NULL,
    [bitActivo] BIT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    CONSTRAINT [PK_tblEncuestaInicial] PRIMARY KEY ([intPkEncuestaInicial])
);
GO
