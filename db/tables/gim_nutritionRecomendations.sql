-- dbo.gim_nutritionRecomendations: mapped by gim_nutritionRecomendations (001_NorriVoCore/src/DAL/gim_nutritionRecomendations.cs)
CREATE TABLE [dbo].[gim_nutritionRecomendations] (
    [PK_Numero] INT IDENTITY(1,1) NOT NULL,
    [Descripcion] VARCHAR(300) NULL,
    [modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    [bit_state] BIT NULL,
    CONSTRAINT [PK_gim_nutritionRecomendations] PRIMARY KEY ([PK_Numero], [cdgimnasio])
);
GO
