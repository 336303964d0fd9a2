-- dbo.gim_ModCom_Categoria_Campanias_CRM: mapped by gim_ModCom_Categoria_Campanias_CRM (001_NorriVoCore/src/DAL/DataClasses1.DebitAccountsAndDetails.cs)
CREATE TABLE [dbo].[gim_ModCom_Categoria_Campanias_CRM] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [descripcion] VARCHAR(MAX) NULL,
    [fechacreacion] DATETIME NULL,
    CONSTRAINT [PK_gim_ModCom_Categoria_Campanias_CRM] PRIMARY KEY ([id])
);
GO
