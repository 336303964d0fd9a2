-- dbo.gim_MaestroInterfacesContables: mapped by gim_MaestroInterfacesContables (001_NorriVoCore/src/DAL/gim_MaestroInterfacesContables.cs)
CREATE TABLE [dbo].[gim_MaestroInterfacesContables] (
    [cdgimnasio] INT NOT NULL,
    [CodigoInterfacesContable] NVARCHAR(100) NOT NULL,
    [MaestroInterfacesContablesID] INT NOT NULL,
    [Parametro] NVARCHAR(100) NOT NULL,
    [ValorParametro] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_gim_MaestroInterfacesContables] PRIMARY KEY ([cdgimnasio], [CodigoInterfacesContable], [Parametro])
);
GO
