-- dbo.ConsultationMedicine: mapped by ConsultationMedicine (001_NorriVoCore/src/DAL/ConsultationMedicine.cs)
CREATE TABLE [dbo].[ConsultationMedicine] (
    [MedicalConsultationID] INT NOT NULL,
    [ConsultationMedicineID] INT IDENTITY(1,1) NOT NULL,
    [ConsumptionTime] NVARCHAR(MAX) NULL,
    [Dose] NVARCHAR(MAX) NULL,
    [MedicineID] INT NOT NULL,
    [Purpose] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_ConsultationMedicine] PRIMARY KEY ([ConsultationMedicineID])
);
GO
