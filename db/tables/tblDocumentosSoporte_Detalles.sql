-- dbo.tblDocumentosSoporte_Detalles: mapped by tblDocumentosSoporte_Detalles (001_NorriVoCore/src/DAL/db_allenorDataClasses.designer.cs)
CREATE TABLE [dbo].[tblDocumentosSoporte_Detalles] (
    [intPkIdDetalleProductoServicio] INT IDENTITY(1,1) NOT NULL,
    [intFkIdProductoServicio] INT NOT NULL,
    [strNombre] VARCHAR(MAX) NOT NULL,
    [strCodigo] VARCHAR(MAX) NOT NULL,
    [fltPrecioUnitario] FLOAT NOT NULL,
    [fltCantidad] FLOAT NOT NULL,
    [fltTotalBruto] FLOAT NOT NULL,
    [strTipoImpuesto] VARCHAR(MAX) NOT NULL,
    [fltTasaImpuesto] FLOAT NOT NULL,
    [fltImporteImpuesto] FLOAT NOT NULL,
    [fltBaseImponibleImpuesto] FLOAT NOT NULL,
    [strTipoRetencion] VARCHAR(MAX) NOT NULL,
    [fltTasaRetencion] FLOAT NOT NULL,
    [fltImporteImpuestoRetencion] FLOAT NOT NULL,
    [fltBaseImponibleRetencion] FLOAT NOT NULL,
    [fltValorDescuento] FLOAT NOT NULL,
    [fltPorcentajeDescuento] FLOAT NOT NULL,
    [fltValorRecargo] FLOAT NOT NULL,
    [fltPorcentajeRecargo] FLOAT NOT NULL,
    [intFkIdGeneracionFormulario] INT NOT NULL,
    [intFkIdDocumentoSoporte] INT NOT NULL,
    [dtmFechaCompra] DATETIME NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [intFkIdSucursal] INT NOT NULL,
    CONSTRAINT [PK_tblDocumentosSoporte_Detalles] PRIMARY KEY ([intPkIdDetalleProductoServicio])
);
GO
