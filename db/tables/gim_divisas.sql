-- dbo.gim_divisas: mapped by gim_divisas (001_NorriVoCore/src/DAL/AlleNorware.designer.cs)
CREATE TABLE [dbo].[gim_divisas] (
    [div_intId] INT IDENTITY(1,1) NOT NULL,
    [div_strDescripcion] VARCHAR(MAX) NOT NULL,
    [div_strSimbolo] VARCHAR(MAX) NOT NULL,
    [div_strCodigo] VARCHAR(MAX) NOT NULL,
    [div_icon] VARCHAR(MAX) NOT NULL,
    CONSTRAINT [PK_gim_divisas] PRIMARY KEY ([div_intId])
);
GO
