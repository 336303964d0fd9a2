-- dbo.tblMaestroPerimetros: mapped by tblMaestroPerimetros (001_NorriVoCore/src/DAL/Allenor.designer.cs)
CREATE TABLE [dbo].[tblMaestroPerimetros] (
    [intPKPerimetro] INT IDENTITY(1,1) NOT NULL,
    [strDescripcion] VARCHAR(MAX) NULL,
    [bitActivo] BIT NULL,
    [intCodigo] INT NULL,
    [intOrden] INT NULL,
    CONSTRAINT [PK_tblMaestroPerimetros] PRIMARY KEY ([intPKPerimetro])
);
GO
