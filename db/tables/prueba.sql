-- dbo.prueba: mapped by prueba (001_NorriVoCore/src/DAL/prueba.cs)
CREATE TABLE [dbo].[prueba] (
    [referencia] VARCHAR(100) NULL
);
GO
