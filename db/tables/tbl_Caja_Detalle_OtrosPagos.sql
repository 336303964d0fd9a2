-- dbo.tbl_Caja_Detalle_OtrosPagos: mapped by tbl_Caja_Detalle_OtrosPagos (001_NorriVoCore/src/DAL/AllenordbContext.designer.cs)
CREATE TABLE [dbo].[tbl_Caja_Detalle_OtrosPagos] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [medioPagoId] INT NOT NULL,
    [identificacionEmpleado] INT NOT NULL,
    [valor] FLOAT NULL,
    [tipo] VARCHAR(MAX) NOT NULL,
    [idCuadreCaja] INT NOT NULL,
    CONSTRAINT [PK_tbl_Caja_Detalle_OtrosPagos] PRIMARY KEY ([id])
);
GO
