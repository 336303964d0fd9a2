-- dbo.PEL_Lista_Bancos: mapped by PEL_Lista_Bancos (001_NorriVoCore/src/DAL/CoreWCFDTO.designer.cs)
CREATE TABLE [dbo].[PEL_Lista_Bancos] (
    [lstb_CodigoBanco] NVARCHAR(50) NOT NULL,
    [lstb_NombreBanco] NVARCHAR(50) NOT NULL,
    [lstb_FechaActualizacion] DATETIME NOT NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_PEL_Lista_Bancos] PRIMARY KEY ([lstb_CodigoBanco], [cdgimnasio])
);
GO
