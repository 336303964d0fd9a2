-- dbo.ConsultationReferred: mapped by ConsultationReferred (001_NorriVoCore/src/DAL/DataAccess.designer.cs)
CREATE TABLE [dbo].[ConsultationReferred] (
    [ConsultationReferredID] INT IDENTITY(1,1) NOT NULL,
    [ReferredToID] INT NOT NULL,
    [MedicalConsultationID] INT NOT NULL,
    CONSTRAINT [PK_ConsultationReferred] PRIMARY KEY ([ConsultationReferredID])
);
GO
