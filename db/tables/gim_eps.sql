-- dbo.gim_eps: mapped by gim_eps (001_NorriVoCore/src/DAL/gim_eps.cs)
CREATE TABLE [dbo].[gim_eps] (
    [eps_codigo] INT NOT NULL,
    [eps_nombre] VARCHAR(50) NOT NULL,
    [eps_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bool_Modificado_Medisoft] BIT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_eps] PRIMARY KEY ([eps_codigo], [cdgimnasio])
);
GO
