-- dbo.tblPrograma_Puntos_Detalle: mapped by tblPrograma_Puntos_Detalle (001_NorriVoCore/src/DAL/tblPrograma_Puntos_Detalle.designer.cs)
CREATE TABLE [dbo].[tblPrograma_Puntos_Detalle] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [idFkProgramaPuntosEncabezado] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [IdentificacionCliente] VARCHAR(MAX) NULL,
    [Codigo_Descripcion] VARCHAR(MAX) NULL,
    [Descripcion] VARCHAR(MAX) NULL,
    [Tipo] VARCHAR(MAX) NULL,
    [bitResta] BIT NOT NULL,
    [Puntos_Obtenidos] FLOAT NOT NULL,
    [bitEstado] BIT NULL,
    [Fecha_Creacion] DATETIME NULL,
    [Puntos_Obtenidos_Total] FLOAT NULL,
    CONSTRAINT [PK_tblPrograma_Puntos_Detalle] PRIMARY KEY ([id])
);
GO
