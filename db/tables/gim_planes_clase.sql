-- dbo.gim_planes_clase: mapped by gim_planes_clase (001_NorriVoCore/src/DAL/PERSONALDataClasses.cs)
CREATE TABLE [dbo].[gim_planes_clase] (
    [cdplan_clase] INT IDENTITY(1,1) NOT NULL,
    [cdclase] INT NOT NULL,
    [cdplan] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_gim_planes_clase] PRIMARY KEY ([cdplan_clase], [cdgimnasio])
);
GO
