-- dbo.ConsultationPurpose: mapped by ConsultationPurpose (001_NorriVoCore/src/DAL/ConsultationPurpose.cs)
CREATE TABLE [dbo].[ConsultationPurpose] (
    [ConsultationPurposeID] INT IDENTITY(1,1) NOT NULL,
    [Description] VARCHAR(MAX) NOT NULL,
    CONSTRAINT [PK_ConsultationPurpose] PRIMARY KEY ([ConsultationPurposeID])
);
GO
