-- dbo.tblMantenimiento: mapped by tblMantenimiento (001_NorriVoCore/src/DAL/tblMantenimiento.cs)
CREATE TABLE [dbo].[tblMantenimiento] (
    [idMantenimiento] INT IDENTITY(1,1) NOT NULL,
    [tituloMantenimiento] VARCHAR(200) NOT NULL,
    [fechaDesde] DATETIME NOT NULL,
    [fechaHasta] DATETIME NOT NULL,
    [descripcion] VARCHAR(MAX) NULL,
    [estado] BIT NOT NULL,
    CONSTRAINT [PK_tblMantenimiento] PRIMARY KEY ([idMantenimiento])
);
