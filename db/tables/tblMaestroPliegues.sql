-- dbo.tblMaestroPliegues: mapped by tblMaestroPliegues (001_NorriVoCore/src/DAL/Allenor.designer.cs)
CREATE TABLE [dbo].[tblMaestroPliegues] (
    [intPKPliegue] INT IDENTITY(1,1) NOT NULL,
    [strDescripcion] VARCHAR(MAX) NOT NULL,
    [bitActivo] BIT NOT NULL,
    [intCodigo] INT NOT NULL,
    [intOrden] INT NULL,
    CONSTRAINT [PK_tblMaestroPliegues] PRIMARY KEY ([intPKPliegue])
);
GO
