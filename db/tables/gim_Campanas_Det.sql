-- dbo.gim_Campanas_Det: mapped by gim_Campanas_Det (001_NorriVoCore/src/DAL/gim_Campanas_Det.cs)
CREATE TABLE [dbo].[gim_Campanas_Det] (
    [cdgimnasio] INT NOT NULL,
    [fk_CodigoPromocional] NVARCHAR(100) NOT NULL,
    [idPlan] NVARCHAR(100) NOT NULL,
    [PorcentajeDescuento] FLOAT NULL,
    [valorDescuento] FLOAT NULL,
    CONSTRAINT [PK_gim_Campanas_Det] PRIMARY KEY ([cdgimnasio], [fk_CodigoPromocional], [idPlan])
);
GO
