-- dbo.gim_usuarios_net: mapped by gim_usuarios_net (001_NorriVoCore/src/DAL/DALControllerGimSoft.designer.cs)
CREATE TABLE [dbo].[gim_usuarios_net] (
    [usu_id] INT IDENTITY(1,1) NOT NULL,
    [usu_documento] VARCHAR(50) NOT NULL,
    [usu_contrasena] VARCHAR(MAX) NULL,
    [cdgimnasio] INT NOT NULL,
    [usu_fecha_cambio] DATETIME NOT NULL,
    [bits_replica] VARCHAR(30) NULL,
    CONSTRAINT [PK_gim_usuarios_net] PRIMARY KEY ([usu_id])
);
GO
