-- dbo.CityArea: mapped by CityArea (001_NorriVoCore/src/DAL/CityArea.cs)
CREATE TABLE [dbo].[CityArea] (
    [CityAreaID] INT IDENTITY(1,1) NOT NULL,
    [Name] NVARCHAR(MAX) NULL,
    [UniqueCodeCityCountry] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_CityArea] PRIMARY KEY ([CityAreaID])
);
GO
