-- dbo.gim_programa_comf: mapped by gim_programa_comf (001_NorriVoCore/src/DAL/PERSONALDataClasses.cs)
CREATE TABLE [dbo].[gim_programa_comf] (
    [pro_codigo] INT NOT NULL,
    [pro_descripcion] VARCHAR(100) NOT NULL,
    [pro_servicio] INT NOT NULL,
    [pro_modificado] BIT NOT NULL,
    [intId] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    [pro_strCodigoSirevac] VARCHAR(50) NULL,
    CONSTRAINT [PK_gim_programa_comf] PRIMARY KEY ([pro_codigo], [cdgimnasio])
);
GO
