-- dbo.tblVentasPorMes: mapped by tblVentasPorMes (001_NorriVoCore/src/DAL/taelGym.designer.cs)
CREATE TABLE [dbo].[tblVentasPorMes] (
    [intIdPlan] INT NOT NULL,
    [intCdGimnasio] INT NOT NULL,
    [intSucursal] INT NOT NULL,
    [intAno] INT NOT NULL,
    [intMes] INT NOT NULL,
    [fltIdComercial] VARCHAR(15) NOT NULL,
    [strDescripcionPlan] VARCHAR(50) NOT NULL,
    [fltValor] FLOAT NOT NULL,
    CONSTRAINT [PK_tblVentasPorMes] PRIMARY KEY ([intIdPlan], [intCdGimnasio], [intSucursal], [intAno], [intMes], [fltIdComercial])
);
GO
