-- dbo.Joint: mapped by Joint (001_NorriVoCore/src/DAL/Joint.cs)
CREATE TABLE [dbo].[Joint] (
    [JointID] INT IDENTITY(1,1) NOT NULL,
    [Name] VARCHAR(MAX) NOT NULL,
    CONSTRAINT [PK_Joint] PRIMARY KEY ([JointID])
);
GO
