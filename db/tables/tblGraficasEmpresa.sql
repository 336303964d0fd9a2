-- dbo.tblGraficasEmpresa: mapped by tblGraficasEmpresa (001_NorriVoCore/src/DAL/tblGraficasEmpresa.cs)
CREATE TABLE [dbo].[tblGraficasEmpresa] (
    [bitActivo] BIT NOT NULL,
    [intEmpresa] INT NOT NULL,
    [intFKGrafica] INT NOT NULL,
    [intOrden] INT NOT NULL,
    [intPKGraficaEmpresa] INT IDENTITY(1,1) NOT NULL,
    [strColorBarraActual] NVARCHAR(MAX) NULL,
    [strColorBarraAnterior1] NVARCHAR(MAX) NULL,
    [strColorBarraAnterior2] NVARCHAR(MAX) NULL,
    [strColorBarraIdeal] NVARCHAR(MAX) NULL,
    [strDescripcion] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_tblGraficasEmpresa] PRIMARY KEY ([intPKGraficaEmpresa])
);
GO
