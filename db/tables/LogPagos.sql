-- dbo.LogPagos: mapped by LogPagos (001_NorriVoCore/src/DAL/LogPagos.cs)
CREATE TABLE [dbo].[LogPagos] (
    [LogId] INT IDENTITY(1,1) NOT NULL,
    [Nombre] VARCHAR(50) NULL,
    [FechaMto] DATETIME NULL,
    [MetodoPago] VARCHAR(50) NULL,
    [MedioPago] VARCHAR(50) NULL,
    [Banco] VARCHAR(50) NULL,
    [PelTransaccion__IdTransaccion] INT NULL,
    [Token] VARCHAR(200) NULL,
    [PelTransaccion__Referencia] VARCHAR(35) NULL,
    [PlanId] INT NULL,
    [SucursalId] INT NULL,
    [GimnasioId] INT NULL,
    [FechaSiguientePago] DATETIME NULL,
    [FacturaId] INT NULL,
    [LoteId] INT NULL,
    [CobroCuentaId] INT NULL,
    [huerfano] BIT NULL,
    [Identificacion] VARCHAR(50) NULL,
    [ValorSI] DECIMAL(10,2) NULL,
    [ValorCI] DECIMAL(10,2) NULL,
    [ValorASI] DECIMAL(10,2) NULL,
    [ValorACI] DECIMAL(10,2) NULL,
    CONSTRAINT [PK_LogPagos] PRIMARY KEY ([LogId])
);
GO
