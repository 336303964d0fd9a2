-- dbo.gim_Pasos_Registro: mapped by gim_Pasos_Registro (001_NorriVoCore/src/DAL/gim_Pasos_Registro.cs)
CREATE TABLE [dbo].[gim_Pasos_Registro] (
    [pr_str_Usuario] VARCHAR(50) NOT NULL,
    [pr_int_Numero_Paso] INT NOT NULL,
    [pr_str_URL] VARCHAR(MAX) NOT NULL,
    [pr_Fecha] DATETIME NOT NULL,
    [pr_modificado] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_Pasos_Registro] PRIMARY KEY ([pr_str_Usuario], [pr_int_Numero_Paso], [cdgimnasio])
);
GO
