-- dbo.tblConfiguracion_Periodos_Prorrateo_Det: mapped by tblConfiguracion_Periodos_Prorrateo_Det (001_NorriVoCore/src/DAL/DataContextUdes.designer.cs)
CREATE TABLE [dbo].[tblConfiguracion_Periodos_Prorrateo_Det] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [intFkIdPeriodo] INT NULL,
    [cdgimnasio] INT NOT NULL,
    [dtmFechaInicioProrrateo] DATETIME NOT NULL,
    [dtmFechaFinProrrateo] DATETIME NOT NULL,
    [bitEstadoProrrateo] BIT NOT NULL,
    [fechaCreacion] DATETIME NULL,
    CONSTRAINT [PK_tblConfiguracion_Periodos_Prorrateo_Det] PRIMARY KEY ([id])
);
GO
