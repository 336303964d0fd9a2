-- dbo.gim_Interacciones_Entrenador: mapped by gim_Interacciones_Entrenador (001_NorriVoCore/src/DAL/gim_Interacciones_Entrenador.cs)
CREATE TABLE [dbo].[gim_Interacciones_Entrenador] (
    [intID] INT IDENTITY(1,1) NOT NULL,
    [id_Usuario] VARCHAR(50) NOT NULL,
    [strIdentificacion_cliente] FLOAT NOT NULL,
    [intIdInteraccion] INT NOT NULL,
    [strDetalleInteraccion] VARCHAR(500) NOT NULL,
    [dtmFechaInteraccion] DATETIME NOT NULL,
    [intsucursal] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL
);
GO
