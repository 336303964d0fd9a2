-- dbo.gim_con_fac: mapped by gim_con_fac (001_NorriVoCore/src/DAL/gim_con_fac.designer.cs)
CREATE TABLE [dbo].[gim_con_fac] (
    [con_con_fac] INT NOT NULL,
    [num_fac_con] INT NULL,
    [fec_ini_con] SMALLDATETIME NULL,
    [fec_ter_con] SMALLDATETIME NULL,
    [des_con] BIT NOT NULL,
    [desc_mot_cong] VARCHAR(400) NULL,
    [con_sucursal] INT NOT NULL,
    [con_modificado] INT NOT NULL,
    [con_sede] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [con_fkdia_codigo] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_con_fac] PRIMARY KEY ([con_con_fac], [con_sucursal], [cdgimnasio])
);
GO
