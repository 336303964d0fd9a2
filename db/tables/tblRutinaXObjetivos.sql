-- dbo.tblRutinaXObjetivos: mapped by tblRutinaXObjetivos (001_NorriVoCore/src/DAL/Model1.Designer.cs)
CREATE TABLE [dbo].[tblRutinaXObjetivos] (
    [intPKRutinaXObjetivos] INT IDENTITY(1,1) NOT NULL,
    [intFKRutina] INT NOT NULL,
    [intFKObjetivos] INT NOT NULL,
    [intEmpresa] INT NOT NULL,
    CONSTRAINT [PK_tblRutinaXObjetivos] PRIMARY KEY ([intPKRutinaXObjetivos])
);
GO
