-- dbo.ConsultationDiagnostic: mapped by ConsultationDiagnostic (001_NorriVoCore/src/DAL/Model.designer.cs)
CREATE TABLE [dbo].[ConsultationDiagnostic] (
    [ConsultationDiagnosticID] INT IDENTITY(1,1) NOT NULL,
    [DiagnosticID] INT NOT NULL,
    [DiagnosticTypeID] INT NOT NULL,
    [Primal] BIT NOT NULL,
    [MedicalConsultationID] INT NOT NULL,
    CONSTRAINT [PK_ConsultationDiagnostic] PRIMARY KEY ([ConsultationDiagnosticID])
);
GO
