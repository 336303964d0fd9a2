-- dbo.tbl_Maestro_Tipo_Identificaciones_Productos: mapped by tbl_Maestro_Tipo_Identificaciones_Productos (001_NorriVoCore/src/DAL/DataContextNominaDataContext.cs)
CREATE TABLE [dbo].[tbl_Maestro_Tipo_Identificaciones_Productos] (
    [intPkIdTipoIdProducto] INT IDENTITY(1,1) NOT NULL,
    [strCodigo] VARCHAR(50) NOT NULL,
    [strDescripcion] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_tbl_Maestro_Tipo_Identificaciones_Productos] PRIMARY KEY ([intPkIdTipoIdProducto])
);
GO
