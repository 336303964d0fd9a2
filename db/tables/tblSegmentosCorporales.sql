-- dbo.tblSegmentosCorporales: mapped by tblSegmentosCorporales (001_NorriVoCore/src/DAL/Model1.Designer.cs)
CREATE TABLE [dbo].[tblSegmentosCorporales] (
    [intPKSegmentoCorporal] INT IDENTITY(1,1) NOT NULL,
    [strDescripcion] NVARCHAR(200) NOT NULL,
    [intEmpresa] INT NOT NULL,
    [bitActivo] BIT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    CONSTRAINT [PK_tblSegmentosCorporales] PRIMARY KEY ([intPKSegmentoCorporal])
);
GO
