-- dbo.AdminFeeConfiguration: mapped by AdminFeeConfiguration (001_NorriVoCore/src/DAL/AdminFeeConfiguration.cs)
CREATE TABLE [dbo].[AdminFeeConfiguration] (
    [afc_intId] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [per_intId] INT NOT NULL,
    CONSTRAINT [PK_AdminFeeConfiguration] PRIMARY KEY ([afc_intId])
);
GO
