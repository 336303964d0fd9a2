-- dbo.tblPrograma_Puntos_Encabezado: mapped by tblPrograma_Puntos_Encabezado (001_NorriVoCore/src/DAL/tblPrograma_Puntos_Encabezado.designer.cs)
CREATE TABLE [dbo].[tblPrograma_Puntos_Encabezado] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [idFkProgramaPuntos] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [IdentificacionCliente] VARCHAR(MAX) NULL,
    [Puntos_Obtenidos] FLOAT NOT NULL,
    [Puntos_Restados] FLOAT NOT NULL,
    [Puntos_Total] FLOAT NOT NULL,
    [Puntos_Redimidos] FLOAT NOT NULL,
    [Fecha_UltimoRegistro_Puntos] DATETIME NULL,
    [Fecha_Redimir_Puntos] DATETIME NULL,
    [bitEstado] BIT NULL,
    [Fecha_Creacion] DATETIME NULL,
    CONSTRAINT [PK_tblPrograma_Puntos_Encabezado] PRIMARY KEY ([id])
);
GO
