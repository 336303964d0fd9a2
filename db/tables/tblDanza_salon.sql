-- dbo.tblDanza_salon: mapped by tblDanza_salon (001_NorriVoCore/src/DAL/tblDanza_salon.cs)
CREATE TABLE [dbo].[tblDanza_salon] (
    [idsalon] INT IDENTITY(1,1) NOT NULL,
    [Descrip_sal] VARCHAR(50) NULL,
    [idfksucursal] INT NULL
);
GO
