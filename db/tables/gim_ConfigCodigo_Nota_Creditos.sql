-- dbo.gim_ConfigCodigo_Nota_Creditos: mapped by gim_ConfigCodigo_Nota_Creditos (001_NorriVoCore/src/DAL/NorriVo.cs)
CREATE TABLE [dbo].[gim_ConfigCodigo_Nota_Creditos] (
    [Id] INT IDENTITY(1,1) NOT NULL,
    [Codigo] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [NombreNumeracion] VARCHAR(MAX) NULL,
    [NumeroInicialNC] INT NOT NULL,
    [NumeroFinalNC] INT NOT NULL,
    [NumeroActualNC] INT NOT NULL,
    [bitEstado] BIT NULL,
    [FECHA] DATETIME NULL,
    CONSTRAINT [PK_gim_ConfigCodigo_Nota_Creditos] PRIMARY KEY ([Codigo], [cdgimnasio])
);
GO
