-- dbo.Terminal: mapped by Terminal (001_NorriVoCore/src/DAL/Terminal.cs)
CREATE TABLE [dbo].[Terminal] (
    [bits_replica] NVARCHAR(MAX) NULL,
    [cdgimnasio] INT NOT NULL,
    [FK_TerminalTypeId] INT NULL,
    [name] NVARCHAR(MAX) NULL,
    [snTerminal] NVARCHAR(MAX) NULL,
    [state] BIT NULL,
    [ter_bitCardMode] BIT NOT NULL,
    [ter_bitServesToInputAndOutput] BIT NOT NULL,
    [ter_bitServesToOutput] BIT NOT NULL,
    [ter_bitTCAM7000] BIT NOT NULL,
    [ter_intBranchId] INT NOT NULL,
    [ter_intId] INT NOT NULL,
    [ter_intSpeedPort] INT NULL,
    [ter_intTimeWaitAnswerReplicate] INT NOT NULL,
    [ter_modificado] BIT NOT NULL,
    [ter_strIpAddress] NVARCHAR(MAX) NULL,
    [ter_strPort] NVARCHAR(MAX) NULL,
    [Zonas] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_Terminal] PRIMARY KEY ([ter_intId])
);
GO
