-- dbo.Periodicity: mapped by Periodicity (001_NorriVoCore/src/DAL/Periodicity.cs)
CREATE TABLE [dbo].[Periodicity] (
    [per_intId] INT NOT NULL,
    [per_strDescription] VARCHAR(100) NOT NULL,
    [per_bitState] BIT NOT NULL,
    [per_strModifiedUser] VARCHAR(100) NOT NULL,
    [per_dtmModifiedDate] DATETIME NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    [per_bitModified] BIT NULL,
    CONSTRAINT [PK_Periodicity] PRIMARY KEY ([per_intId], [cdgimnasio])
);
GO
