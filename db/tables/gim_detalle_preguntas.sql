-- dbo.gim_detalle_preguntas: mapped by gim_detalle_preguntas (001_NorriVoCore/src/DAL/gim_detalle_preguntas.cs)
CREATE TABLE [dbo].[gim_detalle_preguntas] (
    [detpreg_Fkpregunta] INT NOT NULL,
    [detpreg_Fkdetallecontrato] INT NOT NULL,
    [detpreg_sino] BIT NOT NULL,
    [bool_modificado_replica] BIT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [detpreg_modificado] INT NULL,
    [dtpreg_sucursalId] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_detalle_preguntas] PRIMARY KEY ([detpreg_Fkpregunta], [detpreg_Fkdetallecontrato], [cdgimnasio])
);
GO
