-- dbo.gim_pqrs: mapped by gim_pqrs (001_NorriVoCore/src/DAL/gim_pqrs.cs)
CREATE TABLE [dbo].[gim_pqrs] (
    [intIDCaso] INT IDENTITY(1,1) NOT NULL,
    [IdTipoCaso] INT NULL,
    [strNombreCaso] VARCHAR(MAX) NULL,
    [strIdentificacionCliente] VARCHAR(MAX) NULL,
    [IdentificacionEmpleado] VARCHAR(MAX) NULL,
    [nombreEmpleado] VARCHAR(MAX) NULL,
    [cdgimnasio] INT NULL,
    [sucursal] INT NULL,
    [fechaCreacion] DATETIME NULL,
    [strEstado] VARCHAR(MAX) NULL,
    [titulo] VARCHAR(MAX) NULL,
    [mensaje] VARCHAR(MAX) NULL,
    [imagen] IMAGE NULL,
    CONSTRAINT [PK_gim_pqrs] PRIMARY KEY ([intIDCaso])
);
GO
