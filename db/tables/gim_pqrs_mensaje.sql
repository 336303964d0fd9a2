-- dbo.gim_pqrs_mensaje: mapped by gim_pqrs_mensaje (001_NorriVoCore/src/DAL/gim_pqrs_mensaje.cs)
CREATE TABLE [dbo].[gim_pqrs_mensaje] (
    [intIDMensaje] INT IDENTITY(1,1) NOT NULL,
    [intIDCaso] INT NOT NULL,
    [txtMensaje] VARCHAR(MAX) NULL,
    [cdgimnasio] INT NULL,
    [sucursal] INT NULL,
    [fechaCreacion] DATETIME NULL,
    [IdentificacionCliente] VARCHAR(MAX) NULL,
    [IdentificacionEmpleado] VARCHAR(MAX) NULL,
    [nombreEmpleado] VARCHAR(MAX) NULL,
    [nombreCliente] VARCHAR(MAX) NULL,
    [strEstado] VARCHAR(MAX) NULL,
    [imagen] IMAGE NULL,
    [mensajeEnviado] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_gim_pqrs_mensaje] PRIMARY KEY ([intIDMensaje])
);
GO
