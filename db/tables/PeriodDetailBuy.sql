-- dbo.PeriodDetailBuy: mapped by PeriodDetailBuy (001_NorriVoCore/src/DAL/PeriodDetailBuy.cs)
CREATE TABLE [dbo].[PeriodDetailBuy] (
    [pdb_intId] INT NOT NULL,
    [afc_intId] INT NOT NULL,
    [pdb_intInitialMonthPeriod] INT NOT NULL,
    [pdb_intFinalMonthPeriod] INT NOT NULL,
    [pdb_intCashingMonth] INT NOT NULL,
    [pdb_strModifiedUser] VARCHAR(100) NOT NULL,
    [pdb_dtmModifiedDate] DATETIME NOT NULL,
    [pdb_bitModified] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_PeriodDetailBuy] PRIMARY KEY ([pdb_intId], [cdgimnasio])
);
GO
