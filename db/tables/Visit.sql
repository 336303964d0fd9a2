-- dbo.Visit: mapped by Visit (001_NorriVoCore/src/DAL/Visit.cs)
CREATE TABLE [dbo].[Visit] (
    [Id] INT NOT NULL,
    [VisitorId] VARCHAR(50) NOT NULL,
    [Branch] INT NULL,
    [VisitedPerson] VARCHAR(50) NULL,
    [WhoAuthorized] VARCHAR(50) NULL,
    [DateVisit] DATETIME NULL,
    [CreatedUser] VARCHAR(50) NULL,
    [CreatedDate] DATETIME NULL,
    [ModifiedUser] VARCHAR(50) NULL,
    [ModifiedDate] DATETIME NULL,
    [DateFinalizeVisit] DATETIME NULL,
    [VisitTime] INT NULL,
    [VisitReason] VARCHAR(MAX) NULL,
    [ElementsIn] VARCHAR(MAX) NULL,
    [ElementsOut] VARCHAR(MAX) NULL,
    [Observations] VARCHAR(MAX) NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [bitModified] BIT NOT NULL,
    CONSTRAINT [PK_Visit] PRIMARY KEY ([Id], [cdgimnasio])
);
GO
