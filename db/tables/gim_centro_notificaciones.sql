-- dbo.gim_centro_notificaciones: mapped by gim_centro_notificaciones (001_NorriVoCore/src/DAL/gim_centro_notificaciones.cs)
CREATE TABLE [dbo].[gim_centro_notificaciones] (
    [cdgimnasio] INT NOT NULL,
    [identificacion] VARCHAR(20) NOT NULL,
    [noti_codigo] INT IDENTITY(1,1) NOT NULL,
    [noti_tipo] VARCHAR(50) NOT NULL,
    [noti_titulo] VARCHAR(8000) NOT NULL,
    [noti_descripcion] VARCHAR(100) NULL,
    [noti_fecha] DATETIME NULL,
    [noti_estado] BIT NOT NULL,
    [noti_url] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_gim_centro_notificaciones] PRIMARY KEY ([cdgimnasio], [noti_codigo])
);
GO
