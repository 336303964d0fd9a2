-- dbo.ConsultationFile: mapped by ConsultationFile (001_NorriVoCore/src/DAL/DataClasses1.cs)
CREATE TABLE [dbo].[ConsultationFile] (
    [ConsultationFileID] INT IDENTITY(1,1) NOT NULL,
    [MedicalConsultationID] INT NOT NULL,
    [Name] VARCHAR(MAX) NOT NULL,
    [Type] VARCHAR(MAX) NOT NULL,
    [File] VARBINARY(MAX) NOT NULL,
    CONSTRAINT [PK_ConsultationFile] PRIMARY KEY ([ConsultationFileID])
);
GO
