-- dbo.Configuration_Contracts_Quiosco: mapped by Configuration_Contracts_Quiosco (001_NorriVoCore/src/DAL/gymManager_mpMaestro.designer.cs)
CREATE TABLE [dbo].[Configuration_Contracts_Quiosco] (
    [configurationContractsQuioscoId] INT IDENTITY(1,1) NOT NULL,
    [gymId] INT NOT NULL,
    [contractTypeId] INT NOT NULL,
    [configurationContractsState] BIT NOT NULL,
    CONSTRAINT [PK_Configuration_Contracts_Quiosco] PRIMARY KEY ([configurationContractsQuioscoId])
);
GO
