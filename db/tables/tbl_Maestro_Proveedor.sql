-- dbo.tbl_Maestro_Proveedor: mapped by tbl_Maestro_Proveedor (001_NorriVoCore/src/DAL/DataContextNominaDataContext.cs)
CREATE TABLE [dbo].[tbl_Maestro_Proveedor] (
    [intPkIdProveedor] INT IDENTITY(1,1) NOT NULL,
    [intFkIdProcedencia] INT NOT NULL,
    [intFkIdTipoId] INT NOT NULL,
    [strDocumento] VARCHAR(100) NOT NULL,
    [strDigitoVerificacion] VARCHAR(50) NOT NULL,
    [strRazonSocial] VARCHAR(100) NOT NULL,
    [strNombreComercial] VARCHAR(100) NOT NULL,
    [strRegistroMercantil] VARCHAR(100) NOT NULL,
    [intFkIdRegimenFiscal] INT NOT NULL,
    [intFkIdResponsabilidadTributaria] INT NOT NULL,
    [intFkIdTipoContribuyente] INT NOT NULL,
    [intFkIdRegimenTributario] INT NOT NULL,
    [intFkIdPais] INT NOT NULL,
    [intFkIdCiudad] INT NOT NULL,
    [strDireccion] VARCHAR(100) NOT NULL,
    [strEmail] VARCHAR(100) NOT NULL,
    [strTelefono] VARCHAR(30) NOT NULL,
    CONSTRAINT [PK_tbl_Maestro_Proveedor] PRIMARY KEY ([intPkIdProveedor])
);
GO
