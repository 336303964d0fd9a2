-- dbo.tblSomatotipo: mapped by tblSomatotipo (001_NorriVoCore/src/DAL/Model1.Designer.cs)
CREATE TABLE [dbo].[tblSomatotipo] (
    [intPKSomatotipo] INT IDENTITY(1,1) NOT NULL,
    [strDescripcion] NVARCHAR(50) NOT NULL,
    CONSTRAINT [PK_tblSomatotipo] PRIMARY KEY ([intPKSomatotipo])
);
GO
