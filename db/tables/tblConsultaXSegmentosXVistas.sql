-- dbo.tblConsultaXSegmentosXVistas: mapped by tblConsultaXSegmentosXVistas (001_NorriVoCore/src/DAL/tblConsultaXSegmentosXVistas.cs)
CREATE TABLE [dbo].[tblConsultaXSegmentosXVistas] (
    [intPKConsultaXSegmentosXVistas] INT IDENTITY(1,1) NOT NULL,
    [intFKConsulta] INT NOT NULL,
    [intFKSegmento] INT NOT NULL,
    [intFKVista] INT NOT NULL,
    [strDescripcion] NVARCHAR(255) NOT NULL,
    CONSTRAINT [PK_tblConsultaXSegmentosXVistas] PRIMARY KEY ([intPKConsultaXSegmentosXVistas])
);
GO
