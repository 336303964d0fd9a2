-- dbo.BeneficioPlan: mapped by BeneficioPlan (001_NorriVoCore/src/DAL/DataAccess.designer.cs)
CREATE TABLE [dbo].[BeneficioPlan] (
    [IdBenePlan] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NULL,
    [IdPlan] INT NULL,
    [IdBeneficio] INT NULL,
    [OrdenBeneficio] INT NULL,
    CONSTRAINT [PK_BeneficioPlan] PRIMARY KEY ([IdBenePlan])
);
GO
