-- dbo.gim_con_fac_esp: mapped by gim_con_fac_esp (001_NorriVoCore/src/DAL/gim_con_fac_esp.designer.cs)
CREATE TABLE [dbo].[gim_con_fac_esp] (
    [con_con_fac] INT NOT NULL,
    [num_fac_con] INT NULL,
    [fec_ini_con] SMALLDATETIME NULL,
    [fec_ter_con] SMALLDATETIME NULL,
    [des_con] BIT NOT NULL,
    [desc_mot_cong] VARCHAR(400) NULL,
    [con_esp_modificado] INT NOT NULL,
    [con_esp_sede] INT NULL,
    [con_intfkSucursal] INT NOT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_con_fac_esp] PRIMARY KEY ([con_con_fac], [con_intfkSucursal], [cdgimnasio])
);
GO
