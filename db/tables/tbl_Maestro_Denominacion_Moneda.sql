-- dbo.tbl_Maestro_Denominacion_Moneda: mapped by tbl_Maestro_Denominacion_Moneda (001_NorriVoCore/src/DAL/AllenordbContext.designer.cs)
CREATE TABLE [dbo].[tbl_Maestro_Denominacion_Moneda] (
    [intPkIdDenominacionMoneda] INT IDENTITY(1,1) NOT NULL,
    [intFkIdMoneda] INT NOT NULL,
    [strDescipcion] VARCHAR(MAX) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_tbl_Maestro_Denominacion_Moneda] PRIMARY KEY ([intPkIdDenominacionMoneda])
);
GO
