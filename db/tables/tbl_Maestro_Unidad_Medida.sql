-- dbo.tbl_Maestro_Unidad_Medida: mapped by tbl_Maestro_Unidad_Medida (001_NorriVoCore/src/DAL/AllenordbContext.designer.cs)
CREATE TABLE [dbo].[tbl_Maestro_Unidad_Medida] (
    [intPkIdUnidadMedida] INT IDENTITY(1,1) NOT NULL,
    [strCodigo] VARCHAR(MAX) NOT NULL,
    [strDescipcion] VARCHAR(MAX) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_tbl_Maestro_Unidad_Medida] PRIMARY KEY ([intPkIdUnidadMedida])
);
GO
