-- dbo.gim_datos_regbiometrico: mapped by gim_datos_regbiometrico (001_NorriVoCore/src/DAL/gim_datos_regbiometrico.designer.cs)
CREATE TABLE [dbo].[gim_datos_regbiometrico] (
    [cdgimnasio] INT NOT NULL,
    [drb_rutavideo] NVARCHAR(250) NOT NULL,
    [drb_Texto] NVARCHAR(MAX) NOT NULL,
    [drb_bool_modificado] BIT NOT NULL,
    CONSTRAINT [PK_gim_datos_regbiometrico] PRIMARY KEY ([cdgimnasio])
);
GO
