-- dbo.gim_detalle_contrato: mapped by gim_detalle_contrato (001_NorriVoCore/src/DAL/gim_detalle_contrato.cs)
CREATE TABLE [dbo].[gim_detalle_contrato] (
    [dtcont_FKcontrato] INT NOT NULL,
    [dtcont_doc_cliente] FLOAT NOT NULL,
    [dtcont_fecha_firma] DATETIME NOT NULL,
    [dtcont_huella_cliente] IMAGE NULL,
    [dtcont_numero_plan] INT NOT NULL,
    [dtcont_tipo_plan] INT NOT NULL,
    [dtcont_sucursal_plan] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [dtcont_fkdia_codigo] INT NOT NULL,
    [bool_modificado_replica] BIT NULL,
    [bits_replica] VARCHAR(50) NULL,
    [dtcont_txtContrato] NTEXT NULL,
    [dtcont_firma_cliente] IMAGE NULL,
    [dtcont_firmado_acudiente] BIT NULL,
    [dtcont_modificado] INT NULL,
    [dtcont_numcontrato] INT NOT NULL,
    [dtcont_huella_acudiente] IMAGE NULL,
    [dtcont_firma_acudiente] IMAGE NULL,
    [dtcont_Id_Acudiente] NVARCHAR(MAX) NULL,
    [dtcont_Nombre_Acudiente] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_gim_detalle_contrato] PRIMARY KEY ([cdgimnasio], [dtcont_numcontrato])
);
GO
