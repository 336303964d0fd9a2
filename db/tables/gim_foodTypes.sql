-- dbo.gim_foodTypes: mapped by gim_foodTypes (001_NorriVoCore/src/DAL/gim_foodTypes.cs)
CREATE TABLE [dbo].[gim_foodTypes] (
    [PK_Numero] INT IDENTITY(1,1) NOT NULL,
    [Descripcion] VARCHAR(300) NULL,
    [modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    [bit_state] BIT NULL,
    CONSTRAINT [PK_gim_foodTypes] PRIMARY KEY ([PK_Numero], [cdgimnasio])
);
GO
