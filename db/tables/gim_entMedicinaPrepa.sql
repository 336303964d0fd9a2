-- dbo.gim_entMedicinaPrepa: mapped by gim_entMedicinaPrepa (001_NorriVoCore/src/DAL/AlleNorware.designer.cs)
CREATE TABLE [dbo].[gim_entMedicinaPrepa] (
    [entmedprep_codigo] INT NOT NULL,
    [entmedprep_descripcion] VARCHAR(50) NOT NULL,
    [entmedprep_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_entMedicinaPrepa] PRIMARY KEY ([entmedprep_codigo], [cdgimnasio])
);
GO
