-- dbo.gim_terminos_sistema_reemplazo: mapped by gim_terminos_sistema_reemplazo (001_NorriVoCore/src/DAL/NorriVo.cs)
CREATE TABLE [dbo].[gim_terminos_sistema_reemplazo] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [fkTerminoSistema] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [descripcion] VARCHAR(100) NULL,
    [estado] BIT NULL,
    [fecha] DATETIME NULL,
    CONSTRAINT [PK_gim_terminos_sistema_reemplazo] PRIMARY KEY ([id])
);
GO
