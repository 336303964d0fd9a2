-- dbo.gim_gastos: mapped by gim_gastos (001_NorriVoCore/src/DAL/AllenordbContext.designer.cs)
CREATE TABLE [dbo].[gim_gastos] (
    [g_intNumeroEgreso] BIGINT NOT NULL,
    [g_intIdTipoGasto] INT NULL,
    [g_intIdSubGrupoTipoGasto] INT NULL,
    [g_intIdProveedor] INT NULL,
    [g_floValor] FLOAT NULL,
    [g_strFormaPago] VARCHAR(50) NULL,
    [g_strNota] VARCHAR(MAX) NULL,
    [g_dtmFechaCreacion] DATETIME NULL,
    [g_intIdSucursal] INT NULL,
    [cdgimnasio] INT NOT NULL,
    [g_estado] VARCHAR(50) NULL,
    [g_motivo_anulacion] VARCHAR(MAX) NULL,
    [dtmFechaGasto] DATETIME NOT NULL,
    CONSTRAINT [PK_gim_gastos] PRIMARY KEY ([g_intNumeroEgreso], [cdgimnasio])
);
GO
