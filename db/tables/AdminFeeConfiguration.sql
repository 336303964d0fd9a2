-- dbo.AdminFeeConfiguration: mapped by AdminFeeConfiguration (001_NorriVoCore/src/DAL/AdminFeeConfiguration.cs)
CREATE TABLE [dbo].[AdminFeeConfiguration] (
    [afc_intId] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [per_intId] INT NOT NULL,
    -- not mapped: the fee's fields that spAdminFeeConfiguration's callers send (AdministrationBll.CuotadeAdministracion)
    -- and read back (the staff configuration page's fee list and edit)
    [afc_intPeriodsNumber] INT NULL,
    [afc_strDescription] VARCHAR(200) NULL,
    [afc_bitExpirationPeriod] BIT NULL,
    [afc_bitState] BIT NULL,
    [afc_dtmDateApply] DATETIME NULL,
    [afc_strModifiedUser] VARCHAR(100) NULL,
    [afc_dtmModifiedDate] DATETIME NULL,
    CONSTRAINT [PK_AdminFeeConfiguration] PRIMARY KEY ([afc_intId])
);
GO
