-- dbo.gim_cliente_extra: mapped by gim_cliente_extra (001_NorriVoCore/src/DAL/gim_cliente_extra.cs)
CREATE TABLE [dbo].[gim_cliente_extra] (
    [cli_e_concecutivo] INT NOT NULL,
    [cli_e_numero_fact] INT NULL,
    [cli_e_identifi] FLOAT NULL,
    [cli_e_num_especial] INT NULL,
    [cli_e_sucursal] INT NOT NULL,
    [cli_e_modificado] INT NOT NULL,
    [cli_e_sede] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_gim_cliente_extra] PRIMARY KEY ([cli_e_concecutivo], [cdgimnasio])
);
GO
