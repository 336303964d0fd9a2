-- dbo.gim_nutritionPatientTypes: mapped by gim_nutritionPatientTypes (001_NorriVoCore/src/DAL/gim_nutritionPatientTypes.cs)
CREATE TABLE [dbo].[gim_nutritionPatientTypes] (
    [PK_Numero] INT IDENTITY(1,1) NOT NULL,
    [Descripcion] VARCHAR(300) NULL,
    [modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    [bit_state] BIT NULL,
    CONSTRAINT [PK_gim_nutritionPatientTypes] PRIMARY KEY ([PK_Numero], [cdgimnasio])
);
GO
