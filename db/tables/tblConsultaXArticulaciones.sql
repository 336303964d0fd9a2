-- dbo.tblConsultaXArticulaciones: mapped by tblConsultaXArticulaciones (001_NorriVoCore/src/DAL/tblConsultaXArticulaciones.cs)
CREATE TABLE [dbo].[tblConsultaXArticulaciones] (
    [intFKArticulacion] INT NOT NULL,
    [bitLimitacion] BIT NOT NULL,
    [intFKConsulta] INT NOT NULL,
    [intPKConsultaXArticulaciones] INT IDENTITY(1,1) NOT NULL,
    [strObservaciones] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_tblConsultaXArticulaciones] PRIMARY KEY ([intPKConsultaXArticulaciones])
);
GO
