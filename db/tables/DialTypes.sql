-- dbo.DialTypes: mapped by DialTypes (001_NorriVoCore/src/DAL/DialTypes.cs)
CREATE TABLE [dbo].[DialTypes] (
    [description] NVARCHAR(MAX) NULL
);
GO
