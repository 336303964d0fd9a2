-- dbo.SalesConsolidatedConcepts: mapped by SalesConsolidatedConcepts (001_NorriVoCore/src/DAL/SalesConsolidatedConcepts.cs)
CREATE TABLE [dbo].[SalesConsolidatedConcepts] (
    [type] NVARCHAR(MAX) NULL
);
GO
