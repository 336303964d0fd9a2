-- dbo.gim_entradas_adicionales: mapped by gim_entradas_adicionales (001_NorriVoCore/src/DAL/Access.designer.cs)
CREATE TABLE [dbo].[gim_entradas_adicionales] (
    [adi_numero] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [adi_descripcion] NVARCHAR(500) NULL,
    [adi_fecha] DATETIME NULL,
    [adi_hora] DATETIME NULL,
    [adi_modificado] INT NOT NULL,
    [adi_sucursal] SMALLINT NOT NULL,
    [bool_modificado_replica] BIT NULL
);
GO
