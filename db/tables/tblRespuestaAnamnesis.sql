-- dbo.tblRespuestaAnamnesis: mapped by tblRespuestaAnamnesis (001_NorriVoCore/src/DAL/AlleNor_DatosDataContext.designer.cs)
CREATE TABLE [dbo].[tblRespuestaAnamnesis] (
    [intPkRespuestaAnamnesis] INT IDENTITY(1,1) NOT NULL,
    [intFkEncuestaInicial] INT NOT NULL,
    [intFkAnamnesis] INT NOT NULL,
    [bitRespuesta] BIT NOT NULL,
    [intEmpresa] INT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    CONSTRAINT [PK_tblRespuestaAnamnesis] PRIMARY KEY ([intPkRespuestaAnamnesis])
);
GO
