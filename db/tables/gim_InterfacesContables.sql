-- dbo.gim_InterfacesContables: mapped by gim_InterfacesContables (001_NorriVoCore/src/DAL/gim_InterfacesContables.cs)
CREATE TABLE [dbo].[gim_InterfacesContables] (
    [Codigo] NVARCHAR(100) NOT NULL,
    [DescripcionArchivo] NVARCHAR(MAX) NULL,
    [ExtensionArchivo] NVARCHAR(MAX) NULL,
    [NombreArchivo] NVARCHAR(MAX) NULL,
    [NombreInterfaz] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_gim_InterfacesContables] PRIMARY KEY ([Codigo])
);
GO
