-- dbo.gim_sexos: mapped by gim_sexos (001_NorriVoCore/src/DAL/Conexion.cs)
CREATE TABLE [dbo].[gim_sexos] (
    [sex_codigo] SMALLINT NOT NULL,
    [sex_nombre] NVARCHAR(20) NULL,
    [sex_modificado] BIT NOT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    [sex_equivalencia] VARCHAR(15) NULL,
    CONSTRAINT [PK_gim_sexos] PRIMARY KEY ([sex_codigo], [cdgimnasio])
);
GO
