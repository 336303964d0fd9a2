-- dbo.tblDiasSinVigenciaPlan: mapped by tblDiasSinVigenciaPlan (001_NorriVoCore/src/DAL/db_allenorDataClasses.designer.cs)
CREATE TABLE [dbo].[tblDiasSinVigenciaPlan] (
    [intPkId] INT IDENTITY(1,1) NOT NULL,
    [intFkIdPlan] INT NOT NULL,
    [bitLunes] BIT NOT NULL,
    [bitMartes] BIT NOT NULL,
    [bitMiercoles] BIT NOT NULL,
    [bitJueves] BIT NOT NULL,
    [bitViernes] BIT NOT NULL,
    [bitSabado] BIT NOT NULL,
    [bitDomingo] BIT NOT NULL,
    [bitFestivo] BIT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_tblDiasSinVigenciaPlan] PRIMARY KEY ([intPkId])
);
GO
