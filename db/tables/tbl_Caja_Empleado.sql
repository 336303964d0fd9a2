-- dbo.tbl_Caja_Empleado: mapped by tbl_Caja_Empleado (001_NorriVoCore/src/DAL/tbl_Caja_Empleado.cs)
CREATE TABLE [dbo].[tbl_Caja_Empleado] (
    [idCuadreCaja] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [nombreEmpleado] VARCHAR(MAX) NOT NULL,
    [identificacionEmpleado] INT NOT NULL,
    [fechaAperturaCaja] DATETIME NOT NULL,
    [fechaCierreCaja] DATETIME NOT NULL,
    [totalCajaApertura] FLOAT NULL,
    [totalCierreApertura] FLOAT NULL,
    [totalEfectivoApertura] FLOAT NULL,
    [totalEfectivoCierre] FLOAT NULL,
    [totalOtrosMediosPago] FLOAT NULL,
    [factura_ValorTotal] FLOAT NULL,
    [cantidad_factura_total] INT NULL,
    [bitAgregarEfectivoDenominacion] BIT NULL,
    [intSucursal] INT NOT NULL,
    [diferenciaCuadreCaja] FLOAT NULL,
    [abonosACreditos] FLOAT NULL,
    [notasACredito] FLOAT NULL,
    [ventas] FLOAT NULL,
    CONSTRAINT [PK_tbl_Caja_Empleado] PRIMARY KEY ([idCuadreCaja])
);
GO
