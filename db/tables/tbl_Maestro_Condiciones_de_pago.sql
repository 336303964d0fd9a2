-- dbo.tbl_Maestro_Condiciones_de_pago: mapped by tbl_Maestro_Condiciones_de_pago (001_NorriVoCore/src/DAL/tbl_Maestro_Condiciones_de_pago.cs)
CREATE TABLE [dbo].[tbl_Maestro_Condiciones_de_pago] (
    [cdgimnasio] INT NOT NULL,
    [codigo_string] NVARCHAR(MAX) NULL,
    [descripcion] NVARCHAR(MAX) NULL,
    [fechacreacion] DATETIME NOT NULL,
    [id] INT IDENTITY(1,1) NOT NULL,
    CONSTRAINT [PK_tbl_Maestro_Condiciones_de_pago] PRIMARY KEY ([id])
);
GO
