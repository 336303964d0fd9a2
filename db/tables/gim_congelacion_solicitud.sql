-- dbo.gim_congelacion_solicitud: mapped by gim_congelacion_solicitud (001_NorriVoCore/src/DAL/gim_congelacion_solicitud.cs)
CREATE TABLE [dbo].[gim_congelacion_solicitud] (
    [CongelacionSolicitudId] INT IDENTITY(1,1) NOT NULL,
    [ClienteIdentificacion] VARCHAR(MAX) NULL,
    [FechaRegistro] DATE NULL,
    [FechaCongelacionDesde] DATE NULL,
    [FechaCongelacionHasta] DATE NULL,
    [DocumentoSoporteURL] VARCHAR(MAX) NULL,
    [PlanId] INT NULL,
    [SucursalId] INT NULL,
    [MensajeCliente] VARCHAR(MAX) NULL,
    [esAprobada] BIT NULL,
    [EmpleadoId] INT NULL,
    [FechaGestionEmpleado] DATE NULL,
    [ObservacionGestionEmpleado] VARCHAR(MAX) NULL,
    [estaPendienteActivacion] BIT NULL,
    [FechaActivacion] DATE NULL,
    [cdgimnasio] INT NULL,
    [num_fac] INT NULL,
    [tipo_fac] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_gim_congelacion_solicitud] PRIMARY KEY ([CongelacionSolicitudId])
);
GO
