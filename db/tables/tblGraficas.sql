-- dbo.tblGraficas: mapped by tblGraficas (001_NorriVoCore/src/DAL/tblGraficas.cs)
CREATE TABLE [dbo].[tblGraficas] (
    [bitActivo] BIT NOT NULL,
    [bitRendimiento] BIT NOT NULL,
    [intPKGrafica] INT IDENTITY(1,1) NOT NULL,
    [strDescripcion] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_tblGraficas] PRIMARY KEY ([intPKGrafica])
);
GO
