-- dbo.gim_ConfigCuentasContables: mapped by gim_ConfigCuentasContables (001_NorriVoCore/src/DAL/gymManager_mpMaestro.designer.cs)
CREATE TABLE [dbo].[gim_ConfigCuentasContables] (
    [cuecont_intTipo] INT NOT NULL,
    [cuecont_intPlan] INT NULL,
    [cuecont_strCuentaContable] VARCHAR(50) NULL,
    [cuecont_intSucursal] INT NOT NULL,
    [cuecont_porcentaje] FLOAT NULL,
    [cuecont_valorinicial] FLOAT NULL,
    [cuecont_valorfinal] FLOAT NULL,
    [cuecont_strTipoCD] VARCHAR(10) NOT NULL,
    [cuecont_bitState] BIT NOT NULL,
    [cuecont_strCounterpartAccount] VARCHAR(MAX) NULL,
    [cuecont_strCounterpartAccountType] VARCHAR(MAX) NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    [cuecont_pkId] INT NOT NULL,
    [cuecont_modificado] BIT NOT NULL,
    CONSTRAINT [PK_gim_ConfigCuentasContables] PRIMARY KEY ([cdgimnasio], [cuecont_pkId])
);
GO
