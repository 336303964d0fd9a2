-- dbo.tblMaestroAntropometria: mapped by tblMaestroAntropometria (001_NorriVoCore/src/DAL/tblMaestroAntropometria.cs)
CREATE TABLE [dbo].[tblMaestroAntropometria] (
    [ant_intId] INT IDENTITY(1,1) NOT NULL,
    [ant_intEdadInicial] INT NOT NULL,
    [ant_intEdadFinal] INT NOT NULL,
    [ant_intSexo] INT NOT NULL,
    [ant_fltValorC] FLOAT NOT NULL,
    [ant_fltValorM] FLOAT NOT NULL
);
GO
