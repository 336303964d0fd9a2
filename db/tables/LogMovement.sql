-- dbo.LogMovement: mapped by LogMovement (001_NorriVoCore/src/DAL/LogMovement.cs)
CREATE TABLE [dbo].[LogMovement] (
    [LogMovementID] INT IDENTITY(1,1) NOT NULL,
    [TableName] VARCHAR(MAX) NOT NULL,
    [RowBefore] VARCHAR(MAX) NULL,
    [RowAfter] VARCHAR(MAX) NULL,
    [cdgimnasio] INT NULL,
    [ServerMovement] VARCHAR(MAX) NOT NULL,
    [UserMovement] VARCHAR(MAX) NOT NULL,
    [DateMovement] DATETIME NOT NULL,
    [Action] VARCHAR(MAX) NOT NULL,
    CONSTRAINT [PK_LogMovement] PRIMARY KEY ([LogMovementID])
);
GO
