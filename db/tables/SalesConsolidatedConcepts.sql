-- dbo.SalesConsolidatedConcepts: mapped by SalesConsolidatedConcepts (001_NorriVoCore/src/DAL/SalesConsolidatedConcepts.cs)
CREATE TABLE [dbo].[SalesConsolidatedConcepts] (
    [concept] NVARCHAR(MAX) NULL,
    [description] NVARCHAR(MAX) NULL,
    [detailByPlan] BIT NOT NULL,
    [globalAffiliate] BIT NOT NULL,
    [idConcept] INT NOT NULL,
    [idDetail] INT NOT NULL,
    [idGoal] INT NOT NULL,
    [order] INT NOT NULL,
    [type] NVARCHAR(MAX) NULL
);
GO
