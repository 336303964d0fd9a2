-- dbo.tblPresupuestoEmpleado: mapped by tblPresupuestoEmpleado (001_NorriVoCore/src/DAL/AlleNor_DatosDataContext.designer.cs)
CREATE TABLE [dbo].[tblPresupuestoEmpleado] (
    [intpkIdPresupuesto] INT IDENTITY(1,1) NOT NULL,
    [cdGimnasio] INT NOT NULL,
    [intSucursal] INT NOT NULL,
    [strfkEmp_identifi] VARCHAR(15) NOT NULL,
    [intAnoPresupuesto] INT NOT NULL,
    [IntMesPresupuesto] INT NOT NULL,
    CONSTRAINT [PK_tblPresupuestoEmpleado] PRIMARY KEY ([intpkIdPresupuesto])
);
GO
