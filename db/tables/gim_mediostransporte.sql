-- dbo.gim_mediostransporte: mapped by gim_mediostransporte (001_NorriVoCore/src/DAL/gim_mediostransporte.cs)
CREATE TABLE [dbo].[gim_mediostransporte] (
    [medtrans_codigo] INT NOT NULL,
    [medtrans_descripcion] VARCHAR(50) NOT NULL,
    [medtrans_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_mediostransporte] PRIMARY KEY ([medtrans_codigo], [cdgimnasio])
);
GO
