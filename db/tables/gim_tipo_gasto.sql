-- dbo.gim_tipo_gasto: mapped by gim_tipo_gasto (001_NorriVoCore/src/DAL/DALControllerGimSoft.designer.cs)
CREATE TABLE [dbo].[gim_tipo_gasto] (
    [tg_codigo] INT NOT NULL,
    [tg_descripcion] VARCHAR(MAX) NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_gim_tipo_gasto] PRIMARY KEY ([tg_codigo], [cdgimnasio])
);
GO
