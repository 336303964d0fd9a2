-- dbo.tblRutinaXObjetivosClientes: mapped by tblRutinaXObjetivosClientes (001_NorriVoCore/src/DAL/Model1.Designer.cs)
CREATE TABLE [dbo].[tblRutinaXObjetivosClientes] (
    [intPKRutinaXObjetivos] INT IDENTITY(1,1) NOT NULL,
    [intFKRutina] INT NOT NULL,
    [intFKObjetivos] INT NOT NULL,
    [intEmpresa] INT NOT NULL,
    CONSTRAINT [PK_tblRutinaXObjetivosClientes] PRIMARY KEY ([intPKRutinaXObjetivos])
);
GO
