-- dbo.tblConfiguracion_Periodos_Prorrateo_Enc: mapped by tblConfiguracion_Periodos_Prorrateo_Enc (001_NorriVoCore/src/DAL/DataContextUdes.designer.cs)
CREATE TABLE [dbo].[tblConfiguracion_Periodos_Prorrateo_Enc] (
    [intIdPeriodo] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [strDescripcionProrrateo] VARCHAR(100) NOT NULL,
    [bitEstadoProrrateo] BIT NOT NULL,
    [fechaCreacion] DATETIME NULL,
    CONSTRAINT [PK_tblConfiguracion_Periodos_Prorrateo_Enc] PRIMARY KEY ([intIdPeriodo])
);
GO
