-- dbo.BodySegment: mapped by BodySegment (001_NorriVoCore/src/DAL/BodySegment.cs)
CREATE TABLE [dbo].[BodySegment] (
    [BodySegmentID] INT IDENTITY(1,1) NOT NULL,
    [Name] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_BodySegment] PRIMARY KEY ([BodySegmentID])
);
GO
