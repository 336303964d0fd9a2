-- dbo.LogAdminFeeConfig: mapped by LogAdminFeeConfig (001_NorriVoCore/src/DAL/LogAdminFeeConfig.cs)
CREATE TABLE [dbo].[LogAdminFeeConfig] (
    [lafc_intId] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [afc_intId] INT NULL,
    [per_intId] INT NULL,
    [afc_intPeriodsNumber] INT NULL,
    [afc_strDescription] VARCHAR(MAX) NULL,
    [afc_bitExpirationPeriod] BIT NULL,
    [afc_bitState] BIT NULL,
    [afc_strModifiedUser] VARCHAR(100) NULL,
    [afc_dtmModifiedDate] DATETIME NULL,
    [afc_dtmDateApply] DATETIME NULL,
    [PeriodDetailBuyLog] VARCHAR(MAX) NULL,
    [AdditionalCashingLog] VARCHAR(MAX) NULL,
    [lafc_bitModified] BIT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_LogAdminFeeConfig] PRIMARY KEY ([lafc_intId], [cdgimnasio])
);
GO
