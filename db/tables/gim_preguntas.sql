-- dbo.gim_preguntas: mapped by gim_preguntas (001_NorriVoCore/src/DAL/PERSONALDataClasses.cs)
CREATE TABLE [dbo].[gim_preguntas] (
    [preg_codigo] INT NOT NULL,
    [preg_descripcion] NTEXT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [int_fkcodigo_contrato] INT NULL,
    [bits_replica] VARCHAR(50) NULL,
    [pre_modificado] INT NULL,
    CONSTRAINT [PK_gim_preguntas] PRIMARY KEY ([preg_codigo], [cdgimnasio])
);
GO
