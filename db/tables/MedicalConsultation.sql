-- dbo.MedicalConsultation: mapped by MedicalConsultation (001_NorriVoCore/src/DAL/MedicalConsultation.cs)
CREATE TABLE [dbo].[MedicalConsultation] (
    [MedicalConsultationID] INT IDENTITY(1,1) NOT NULL,
    [ClinicHistoryID] INT NOT NULL,
    [ConsultationDate] DATETIME NOT NULL,
    [ModuleID] INT NOT NULL,
    [ProfessionalID] VARCHAR(MAX) NOT NULL,
    [AppointmentID] INT NULL,
    [NumberAppointment] INT NULL,
    [BranchID] INT NOT NULL,
    [CompanionName] VARCHAR(MAX) NULL,
    [CompanionTel] VARCHAR(MAX) NULL,
    [CompanionRelationship] VARCHAR(MAX) NULL,
    [bitEditMode] BIT NULL,
    [cdplusu] INT NULL,
    CONSTRAINT [PK_MedicalConsultation] PRIMARY KEY ([MedicalConsultationID])
);
GO
