-- dbo.Medicine: mapped by Medicine (001_NorriVoCore/src/DAL/Medicine.cs)
CREATE TABLE [dbo].[Medicine] (
    [MedicineID] INT IDENTITY(1,1) NOT NULL,
    [Name] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_Medicine] PRIMARY KEY ([MedicineID])
);
GO
