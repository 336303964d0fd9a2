-- dbo.TerminalTypes: mapped by TerminalTypes (001_NorriVoCore/src/DAL/TerminalTypes.cs)
CREATE TABLE [dbo].[TerminalTypes] (
    [description] NVARCHAR(MAX) NULL,
    [PK_TerminalTypeId] INT IDENTITY(1,1) NOT NULL,
    CONSTRAINT [PK_TerminalTypes] PRIMARY KEY ([PK_TerminalTypeId])
);
GO
