-- dbo.tblSignosVitales: mapped by tblSignosVitales (001_NorriVoCore/src/DAL/Model1.Designer.cs)
CREATE TABLE [dbo].[tblSignosVitales] (
    [intPkSignoVital] INT IDENTITY(1,1) NOT NULL,
    [strDescripcion] NVARCHAR(200) NOT NULL,
    [intEmpresa] INT NOT NULL,
    [bitActivo] BIT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    CONSTRAINT [PK_tblSignosVitales] PRIMARY KEY ([intPkSignoVital])
);
GO
