-- dbo.tblDanza_Sede: mapped by tblDanza_Sede (001_NorriVoCore/src/DAL/tblDanza_Sede.cs)
CREATE TABLE [dbo].[tblDanza_Sede] (
    [idsede] INT NOT NULL,
    [Descrip_sed] VARCHAR(50) NULL
);
GO
