-- dbo.tblVariablePresupuesto: mapped by tblVariablePresupuesto (001_NorriVoCore/src/DAL/taelGym.designer.cs)
CREATE TABLE [dbo].[tblVariablePresupuesto] (
    [intpkidVariablePpto] INT IDENTITY(1,1) NOT NULL,
    [intfkIdPresupuesto] INT NOT NULL,
    [intIdVariable] INT NOT NULL,
    [fltValorVariable] FLOAT NOT NULL,
    CONSTRAINT [PK_tblVariablePresupuesto] PRIMARY KEY ([intpkidVariablePpto])
);
GO
