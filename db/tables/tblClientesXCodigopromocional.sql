-- dbo.tblClientesXCodigopromocional: mapped by tblClientesXCodigopromocional (001_NorriVoCore/src/DAL/tblClientesXCodigopromocional.cs)
CREATE TABLE [dbo].[tblClientesXCodigopromocional] (
    [ClientesXCodigopromocionalID] INT IDENTITY(1,1) NOT NULL,
    [IdentificacionCliente] VARCHAR(MAX) NOT NULL,
    [FKCodigopromocionalID] INT NOT NULL,
    [DescripcionCodigo] VARCHAR(MAX) NOT NULL,
    [FechaCreacion] DATETIME NOT NULL,
    [intEmpresa] INT NOT NULL,
    [intSucursal] INT NOT NULL,
    [intNumeroFactura] INT NOT NULL,
    CONSTRAINT [PK_tblClientesXCodigopromocional] PRIMARY KEY ([ClientesXCodigopromocionalID])
);
GO
