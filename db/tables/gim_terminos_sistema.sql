-- dbo.gim_terminos_sistema: mapped by gim_terminos_sistema (001_NorriVoCore/src/DAL/NorriVo.cs)
CREATE TABLE [dbo].[gim_terminos_sistema] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [descripcion] VARCHAR(100) NULL,
    [fecha] DATETIME NULL,
    CONSTRAINT [PK_gim_terminos_sistema] PRIMARY KEY ([id])
);
GO
