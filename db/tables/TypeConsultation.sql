-- dbo.TypeConsultation: mapped by TypeConsultation (001_NorriVoCore/src/DAL/TypeConsultation.cs)
CREATE TABLE [dbo].[TypeConsultation] (
    [TypeConsultationID] INT IDENTITY(1,1) NOT NULL,
    [Description] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_TypeConsultation] PRIMARY KEY ([TypeConsultationID])
);
GO
