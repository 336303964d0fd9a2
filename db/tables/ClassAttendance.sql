-- dbo.ClassAttendance: mapped by ClassAttendance (001_NorriVoCore/src/DAL/gymManager_mpMaestro.designer.cs)
CREATE TABLE [dbo].[ClassAttendance] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NULL,
    [cdreserva] INT NULL,
    [cdclase] INT NULL,
    [cdhorario_clase] INT NULL,
    [inicioAtencion] DATETIME NULL,
    [finAtencion] DATETIME NULL,
    CONSTRAINT [PK_ClassAttendance] PRIMARY KEY ([id])
);
GO
