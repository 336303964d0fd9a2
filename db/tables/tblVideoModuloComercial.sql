-- dbo.tblVideoModuloComercial: mapped by tblVideoModuloComercial (001_NorriVoCore/src/DAL/taelGym.designer.cs)
CREATE TABLE [dbo].[tblVideoModuloComercial] (
    [intPKVideoModuloComercial] INT IDENTITY(1,1) NOT NULL,
    [strUrlVideo] NVARCHAR(300) NULL,
    [cdgimnasio] INT NULL,
    CONSTRAINT [PK_tblVideoModuloComercial] PRIMARY KEY ([intPKVideoModuloComercial])
);
GO
