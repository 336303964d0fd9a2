-- dbo.tblRetracciones: mapped by tblRetracciones (001_NorriVoCore/src/DAL/tblRetracciones.cs)
CREATE TABLE [dbo].[tblRetracciones] (
    [intPKRetraccion] INT IDENTITY(1,1) NOT NULL,
    [intOrden] INT NULL,
    CONSTRAINT [PK_tblRetracciones] PRIMARY KEY ([intPKRetraccion])
);
GO
