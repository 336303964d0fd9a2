-- dbo.gim_usuarios: mapped by gim_usuarios (001_NorriVoCore/src/DAL/DataCntDataContext.designer.cs)
CREATE TABLE [dbo].[gim_usuarios] (
    [usu_documento] VARCHAR(15) NOT NULL,
    [usu_usuario] VARCHAR(50) NOT NULL,
    [usu_contrasena] VARCHAR(200) NOT NULL,
    [usu_perfil] INT NOT NULL,
    [usu_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [nombre] NVARCHAR(250) NULL,
    [email] NVARCHAR(250) NULL,
    [estado] NVARCHAR(10) NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    [claveTemporal] BIT NULL,
    [fechaCodigoDobleFactorValidoHasta] DATETIME NULL,
    [codigoDobleFactor] VARCHAR(10) NULL,
    [fechaAceptacionTerminosCondiciones] DATETIME NULL,
    [bitAceptaTerminosCondiciones] BIT NULL,
    CONSTRAINT [PK_gim_usuarios] PRIMARY KEY ([usu_documento])
);
GO
