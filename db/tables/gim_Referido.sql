-- dbo.gim_Referido: mapped by gim_Referido (001_NorriVoCore/src/DAL/gim_Referido.cs)
CREATE TABLE [dbo].[gim_Referido] (
    [ref_Codigo_Referido] NVARCHAR(10) NOT NULL,
    [ref_Correo_Refente] NVARCHAR(50) NOT NULL,
    [ref_Correo_Referido] NVARCHAR(50) NOT NULL,
    [ref_Nombre_Referido] NVARCHAR(50) NOT NULL,
    [ref_Fecha_Referido] DATETIME NOT NULL,
    [ref_Estado] BIT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_gim_Referido] PRIMARY KEY ([ref_Codigo_Referido], [cdgimnasio])
);
GO
