-- dbo.gim_feedingPlan: mapped by gim_feedingPlan (001_NorriVoCore/src/DAL/dbLinq.designer.cs)
CREATE TABLE [dbo].[gim_feedingPlan] (
    [PK_feedingPlanId] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [FK_nutritionGuideId] INT NOT NULL,
    [Description] VARCHAR(MAX) NULL,
    [bitPerDay] BIT NOT NULL,
    [bitPerFoods] BIT NOT NULL,
    [client_identifi] VARCHAR(15) NOT NULL,
    [user_identifi] VARCHAR(15) NULL,
    [user_name] VARCHAR(MAX) NULL,
    [branch_id] INT NOT NULL,
    [especiality_id] INT NULL,
    [especiality_name] VARCHAR(MAX) NULL,
    [creationDate] DATETIME NULL,
    [weight] VARCHAR(100) NULL,
    [goalWeight] VARCHAR(100) NULL,
    [IMC] VARCHAR(100) NULL,
    [fatDurnin] VARCHAR(100) NULL,
    [fatYuhasz] VARCHAR(100) NULL,
    [fatJackson] VARCHAR(100) NULL,
    [fat] VARCHAR(100) NULL,
    [goalFat] VARCHAR(100) NULL,
    [historicalHTML] VARCHAR(MAX) NULL,
    [nutritionalGuide] VARCHAR(MAX) NULL,
    [MedicalConsultationID] INT NULL,
    CONSTRAINT [PK_gim_feedingPlan] PRIMARY KEY ([PK_feedingPlanId], [cdgimnasio])
);
GO
