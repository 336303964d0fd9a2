-- dbo.tblVistas: mapped by tblVistas (001_NorriVoCore/src/DAL/tblVistas.cs)
CREATE TABLE [dbo].[tblVistas] (
    [intPKVista] INT IDENTITY(1,1) NOT NULL,
    [strDescripcion] NVARCHAR(50) NOT NULL,
    [intOrden] INT NULL,
    CONSTRAINT [PK_tblVistas] PRIMARY KEY ([intPKVista])
);
GO
