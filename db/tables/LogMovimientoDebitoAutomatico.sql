-- dbo.LogMovimientoDebitoAutomatico: mapped by LogMovimientoDebitoAutomatico (001_NorriVoCore/src/DAL/LogMovimientoDebitoAutomatico.cs)
CREATE TABLE [dbo].[LogMovimientoDebitoAutomatico] (
    [LogMovimientoDebitoAutomaticoID] INT IDENTITY(1,1) NOT NULL,
    [Descripcion] VARCHAR(MAX) NOT NULL,
    [FechaCreacion] DATETIME NOT NULL,
    [UsuarioCreacion] VARCHAR(MAX) NOT NULL,
    [IdentificacionCliente] VARCHAR(MAX) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_LogMovimientoDebitoAutomatico] PRIMARY KEY ([LogMovimientoDebitoAutomaticoID])
);
GO
