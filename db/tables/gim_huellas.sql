-- dbo.gim_huellas: mapped by gim_huellas (001_NorriVoCore/src/DAL/DataClasses_TeContacto.designer.cs)
CREATE TABLE [dbo].[gim_huellas] (
    [hue_id] INT NOT NULL,
    [hue_identifi] VARCHAR(15) NOT NULL,
    [hue_dato] BINARY(3000) NULL,
    [hue_dedo] INT NULL,
    [hue_calidad] INT NULL,
    [hue_modificado] INT NOT NULL,
    [intfkSucursal] INT NOT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [hue_fecha_actualiza] DATETIME NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    [strDatoFoto] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_gim_huellas] PRIMARY KEY ([hue_id], [cdgimnasio])
);
GO
