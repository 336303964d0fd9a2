-- dbo.gim_TransferenciasPlan: mapped by gim_TransferenciasPlan (001_NorriVoCore/src/DAL/DALControllerGimSoft.designer.cs)
CREATE TABLE [dbo].[gim_TransferenciasPlan] (
    [Trans_Id] INT IDENTITY(1,1) NOT NULL,
    [Trans_Fecha] DATETIME NOT NULL,
    [Trans_Cli_Identifi] VARCHAR(15) NOT NULL,
    [Trans_IdSucursal] INT NOT NULL,
    [Trans_IdPlan] INT NULL,
    [cdgimnasio] INT NULL,
    CONSTRAINT [PK_gim_TransferenciasPlan] PRIMARY KEY ([Trans_Id])
);
GO
