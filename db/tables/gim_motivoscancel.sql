-- dbo.gim_motivoscancel: mapped by gim_motivoscancel (001_NorriVoCore/src/DAL/DataCenter.designer.cs)
CREATE TABLE [dbo].[gim_motivoscancel] (
    [motcancel_codigo] INT NOT NULL,
    [motcancel_descripcion] VARCHAR(50) NOT NULL,
    [motcancel_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_gim_motivoscancel] PRIMARY KEY ([motcancel_codigo], [cdgimnasio])
);
GO
