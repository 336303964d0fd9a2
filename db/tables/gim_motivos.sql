-- dbo.gim_motivos: mapped by gim_motivos (001_NorriVoCore/src/DAL/gim_motivos.cs)
CREATE TABLE [dbo].[gim_motivos] (
    [bits_replica] NVARCHAR(MAX) NULL,
    [bool_modificado_replica] BIT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [codigo_string] NVARCHAR(MAX) NULL,
    [mot_Descripcion] NVARCHAR(MAX) NULL,
    [mot_modificado] INT NOT NULL,
    [mot_Numero] INT NOT NULL,
    CONSTRAINT [PK_gim_motivos] PRIMARY KEY ([cdgimnasio], [mot_Numero])
);
GO
