-- dbo.gim_seguridad: mapped by gim_seguridad (001_NorriVoCore/src/DAL/Conexion.cs)
CREATE TABLE [dbo].[gim_seguridad] (
    [strNumeroDias] VARCHAR(100) NOT NULL,
    [strFechaNext] VARCHAR(100) NOT NULL,
    [strConLic] VARCHAR(100) NOT NULL
);
GO
