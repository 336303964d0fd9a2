-- dbo.ConsultationSportsBackground: mapped by ConsultationSportsBackground (001_NorriVoCore/src/DAL/ConsultationSportsBackground.cs)
CREATE TABLE [dbo].[ConsultationSportsBackground] (
    [ConsultationSportsBackgroundID] INT IDENTITY(1,1) NOT NULL,
    [MedicalConsultationID] INT NOT NULL,
    [SportsBackgroundID] INT NOT NULL,
    [Observation] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_ConsultationSportsBackground] PRIMARY KEY ([ConsultationSportsBackgroundID])
);
GO
