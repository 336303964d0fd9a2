-- dbo.gim_mensajes_cliente: mapped by gim_mensajes_cliente (001_NorriVoCore/src/DAL/gim_mensajes_cliente.cs)
CREATE TABLE [dbo].[gim_mensajes_cliente] (
    [cdgimnasio] INT NOT NULL,
    [men_codigo] INT NOT NULL,
    [men_tipo] VARCHAR(50) NOT NULL,
    [men_textomensaje] VARCHAR(8000) NOT NULL,
    [men_duracion_pantalla] INT NULL,
    [men_fecha_inicio] DATETIME NULL,
    [men_hora_inicio] DATETIME NULL,
    [men_fecha_fin] DATETIME NULL,
    [men_hora_fin] DATETIME NULL,
    [men_sucursal] INT NOT NULL,
    [men_estado] BIT NOT NULL,
    [men_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [men_OrdenImgMsg] VARCHAR(2) NULL,
    [men_ImgMsg] IMAGE NULL,
    [bits_replica] VARCHAR(50) NULL,
    [men_Descripcion] VARCHAR(100) NULL,
    [urlRedirect] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_gim_mensajes_cliente] PRIMARY KEY ([cdgimnasio], [men_codigo])
);
GO
