-- dbo.tblRutinaTipoEjercicio: mapped by tblRutinaTipoEjercicio (001_NorriVoCore/src/DAL/tblRutinaTipoEjercicio.cs)
CREATE TABLE [dbo].[tblRutinaTipoEjercicio] (
    [intPKRutinaTipoEjercicio] INT IDENTITY(1,1) NOT NULL,
    [strNombre] VARCHAR(255) NOT NULL,
    CONSTRAINT [PK_tblRutinaTipoEjercicio] PRIMARY KEY ([intPKRutinaTipoEjercicio])
);
GO
