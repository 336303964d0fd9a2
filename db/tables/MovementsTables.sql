-- dbo.MovementsTables: mapped by MovementsTables (001_NorriVoCore/src/DAL/AllenorCore.designer.cs)
CREATE TABLE [dbo].[MovementsTables] (
    [MovementsTablesId] INT IDENTITY(1,1) NOT NULL,
    [TableName] VARCHAR(200) NOT NULL,
    [TableNameShow] VARCHAR(200) NOT NULL,
    [TypeMovemnt] VARCHAR(50) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [LoginModify] VARCHAR(80) NULL,
    [Date] DATETIME NOT NULL,
    [RegisterBefore] NVARCHAR(MAX) NULL,
    [RegisterAfter] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_MovementsTables] PRIMARY KEY ([MovementsTablesId])
);
GO
