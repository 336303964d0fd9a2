-- dbo.gim_festivos: mapped by gim_festivos (001_NorriVoCore/src/DAL/gim_festivos.cs)
CREATE TABLE [dbo].[gim_festivos] (
    [nro_festivo] INT NOT NULL,
    [dia_festivo] SMALLDATETIME NULL,
    [dia_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_gim_festivos] PRIMARY KEY ([nro_festivo], [cdgimnasio])
);
GO
