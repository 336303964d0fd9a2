-- dbo.tblConsultaXGrupoMuscularXRetracciones: mapped by tblConsultaXGrupoMuscularXRetracciones (001_NorriVoCore/src/DAL/tblConsultaXGrupoMuscularXRetracciones.cs)
CREATE TABLE [dbo].[tblConsultaXGrupoMuscularXRetracciones] (
    [intPKConsultaXGrupoMuscularXRetracciones] INT IDENTITY(1,1) NOT NULL,
    [intFKConsulta] INT NOT NULL,
    [intFKGrupoMuscular] INT NOT NULL,
    [intFKRetraccion] INT NOT NULL,
    CONSTRAINT [PK_tblConsultaXGrupoMuscularXRetracciones] PRIMARY KEY ([intPKConsultaXGrupoMuscularXRetracciones])
);
GO
