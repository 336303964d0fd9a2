-- dbo.tbl_Caja_Movimientos: mapped by tbl_Caja_Movimientos (001_NorriVoCore/src/DAL/AllenordbContext.designer.cs)
CREATE TABLE [dbo].[tbl_Caja_Movimientos] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [valorMovimiento] FLOAT NOT NULL,
    [identificacionEmpleado] INT NOT NULL,
    [metodoPagoId] INT NOT NULL,
    [tipo] VARCHAR(MAX) NOT NULL,
    [motivo] VARCHAR(MAX) NOT NULL,
    [idCuadreCaja] INT NOT NULL,
    CONSTRAINT [PK_tbl_Caja_Movimientos] PRIMARY KEY ([id])
);
GO
