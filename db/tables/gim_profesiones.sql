-- dbo.gim_profesiones: mapped by gim_profesiones (001_NorriVoCore/src/DAL/PERSONALDataClasses.cs)
CREATE TABLE [dbo].[gim_profesiones] (
    [pro_codigo] SMALLINT NOT NULL,
    [pro_descripc] VARCHAR(50) NOT NULL,
    [pro_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_profesiones] PRIMARY KEY ([pro_codigo], [cdgimnasio])
);
GO
