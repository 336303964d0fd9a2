-- dbo.ConsultationBodySegment: mapped by ConsultationBodySegment (001_NorriVoCore/src/DAL/Model.designer.cs)
CREATE TABLE [dbo].[ConsultationBodySegment] (
    [ConsultationBodySegmentID] INT IDENTITY(1,1) NOT NULL,
    [MedicalConsultationID] INT NOT NULL,
    [BodySegmentID] INT NOT NULL,
    [PreviousView] VARCHAR(MAX) NOT NULL,
    [RearView] VARCHAR(MAX) NULL,
    [SideView] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_ConsultationBodySegment] PRIMARY KEY ([ConsultationBodySegmentID])
);
GO
