-- dbo.tblMaestroVariablePresupuesto: mapped by tblMaestroVariablePresupuesto (001_NorriVoCore/src/DAL/Allenor.designer.cs)
CREATE TABLE [dbo].[tblMaestroVariablePresupuesto] (
    [intPKVariable] INT NOT NULL,
    [strDescripcion] VARCHAR(MAX) NOT NULL,
    [strSimbolo] VARCHAR(MAX) NOT NULL,
    [bitIsInformeConsolidado] BIT NULL,
    [bitIsCantidad] BIT NULL,
    [bitIsIngresos] BIT NULL,
    [bitIsFormaPago] BIT NULL,
    CONSTRAINT [PK_tblMaestroVariablePresupuesto] PRIMARY KEY ([intPKVariable])
);
GO
