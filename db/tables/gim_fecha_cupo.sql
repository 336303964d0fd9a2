-- dbo.gim_fecha_cupo: mapped by gim_fecha_cupo (001_NorriVoCore/src/DAL/gim_fecha_cupo.designer.cs)
CREATE TABLE [dbo].[gim_fecha_cupo] (
    [id_list_fecha_clas] INT IDENTITY(1,1) NOT NULL,
    [cdhorario_clas] INT NULL,
    [cdclas] INT NULL,
    [cdgimnasi] INT NULL,
    [cdprofeso] INT NULL,
    [fecha_clas] DATETIME NULL,
    [cupo] INT NULL
);
GO
