-- dbo.ContractDetail_PreInvoice: mapped by ContractDetail_PreInvoice (001_NorriVoCore/src/DAL/AllenorCore.designer.cs)
CREATE TABLE [dbo].[ContractDetail_PreInvoice] (
    [contractDetailPreInvoiceId] INT IDENTITY(1,1) NOT NULL,
    [dtcont_FKcontrato] INT NOT NULL,
    [dtcont_doc_cliente] FLOAT NOT NULL,
    [dtcont_fecha_firma] DATETIME NOT NULL,
    [dtcont_huella_cliente] IMAGE NULL,
    [dtcont_numero_plan] INT NOT NULL,
    [dtcont_tipo_plan] INT NOT NULL,
    [dtcont_sucursal_plan] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [dtcont_fkdia_codigo] INT NOT NULL,
    [dtcont_txtContrato] NTEXT NULL,
    [dtcont_firma_cliente] IMAGE NULL,
    [dtcont_firmado_acudiente] BIT NULL,
    [dtcont_numcontrato] INT NOT NULL,
    [contractDetailState] VARCHAR(100) NOT NULL,
    [preInvoiceId] INT NOT NULL,
    CONSTRAINT [PK_ContractDetail_PreInvoice] PRIMARY KEY ([contractDetailPreInvoiceId])
);
GO
