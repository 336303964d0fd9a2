-- dbo.gim_planes_paquete: mapped by gim_planes_paquete (001_NorriVoCore/src/DAL/AllenorCore.designer.cs)
CREATE TABLE [dbo].[gim_planes_paquete] (
    [intpkIdPaquete] INT IDENTITY(1,1) NOT NULL,
    [pla_codigo_ppal] INT NOT NULL,
    [pla_codigo_paquete] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_gim_planes_paquete] PRIMARY KEY ([intpkIdPaquete])
);
GO
