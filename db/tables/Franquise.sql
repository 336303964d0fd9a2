-- dbo.Franquise: mapped by Franquise (001_NorriVoCore/src/DAL/Franquise.cs)
CREATE TABLE [dbo].[Franquise] (
    [FranchiseId] INT IDENTITY(1,1) NOT NULL,
    [PaymentGatewayId] INT NULL,
    [Description] VARCHAR(MAX) NULL,
    [Code] VARCHAR(MAX) NULL,
    [PaymentForm] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_Franquise] PRIMARY KEY ([FranchiseId])
);
GO
