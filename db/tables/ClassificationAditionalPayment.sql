-- dbo.ClassificationAditionalPayment: mapped by ClassificationAditionalPayment (001_NorriVoCore/src/DAL/DataAccess.designer.cs)
CREATE TABLE [dbo].[ClassificationAditionalPayment] (
    [IdClassification] INT IDENTITY(1,1) NOT NULL,
    [NomClassification] VARCHAR(100) NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_ClassificationAditionalPayment] PRIMARY KEY ([IdClassification])
);
GO
