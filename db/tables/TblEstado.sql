-- dbo.TblEstado: mapped by TblEstado (001_NorriVoCore/src/DAL/TblEstado.cs)
CREATE TABLE [dbo].[TblEstado] (
    [IdEstado] INT IDENTITY(1,1) NOT NULL,
    [Descripcion] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_TblEstado] PRIMARY KEY ([IdEstado])
);
GO
