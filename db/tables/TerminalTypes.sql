-- dbo.TerminalTypes: mapped by TerminalTypes (001_NorriVoCore/src/DAL/TerminalTypes.cs)
CREATE TABLE [dbo].[TerminalTypes] (
    [description] NVARCHAR(MAX) NULL
);
GO
