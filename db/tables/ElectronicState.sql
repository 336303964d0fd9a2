-- dbo.ElectronicState: mapped by ElectronicState (001_NorriVoCore/src/DAL/ElectronicState.cs)
CREATE TABLE [dbo].[ElectronicState] (
    [Description] NVARCHAR(MAX) NULL,
    [ElectronicStateID] INT IDENTITY(1,1) NOT NULL,
    [FullDescription] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_ElectronicState] PRIMARY KEY ([ElectronicStateID])
);
GO
