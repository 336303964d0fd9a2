-- dbo.tbl_Caja_Detalle_Efectivo: mapped by tbl_Caja_Detalle_Efectivo (001_NorriVoCore/src/DAL/AllenordbContext.designer.cs)
CREATE TABLE [dbo].[tbl_Caja_Detalle_Efectivo] (
    [idDetalleEfectivo] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [DenominacionID] INT NOT NULL,
    [identificacionEmpleado] INT NOT NULL,
    [cantidad] INT NULL,
    [subtotal] FLOAT NULL,
    [tipo] VARCHAR(30) NOT NULL,
    [idCuadreCaja] INT NOT NULL,
    CONSTRAINT [PK_tbl_Caja_Detalle_Efectivo] PRIMARY KEY ([idDetalleEfectivo])
);
GO
