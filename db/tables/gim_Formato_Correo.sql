-- dbo.gim_Formato_Correo: mapped by gim_Formato_Correo (001_NorriVoCore/src/DAL/gim_Formato_Correo.cs)
CREATE TABLE [dbo].[gim_Formato_Correo] (
    [forcor_Id_Formato] INT NOT NULL,
    [forcor_Tipo] NVARCHAR(MAX) NULL,
    [forcor_Texto_Correo] NVARCHAR(MAX) NOT NULL,
    [bool_modificado_replica] BIT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [forcor_modificado] BIT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    [bitEstadoPlant] BIT NULL,
    CONSTRAINT [PK_gim_Formato_Correo] PRIMARY KEY ([forcor_Id_Formato], [cdgimnasio])
);
GO
