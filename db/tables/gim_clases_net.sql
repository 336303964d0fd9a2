-- dbo.gim_clases_net: mapped by gim_clases_net (001_NorriVoCore/src/DAL/gimnasio.designer.cs)
CREATE TABLE [dbo].[gim_clases_net] (
    [cla_codigo] NVARCHAR(2) NOT NULL,
    [cla_hora] SMALLDATETIME NULL,
    [cla_cantidad_cupos] INT NULL,
    [cla_modificado] BIT NOT NULL,
    [bool_modificado_replica] BIT NULL
);
GO
