-- dbo.DialTypes: mapped by DialTypes (001_NorriVoCore/src/DAL/DialTypes.cs)
CREATE TABLE [dbo].[DialTypes] (
    [description] NVARCHAR(MAX) NULL,
    [PK_DialTypeId] INT IDENTITY(1,1) NOT NULL,
    CONSTRAINT [PK_DialTypes] PRIMARY KEY ([PK_DialTypeId])
);
GO
