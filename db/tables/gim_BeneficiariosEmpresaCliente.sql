-- dbo.gim_BeneficiariosEmpresaCliente: mapped by gim_BeneficiariosEmpresaCliente (001_NorriVoCore/src/DAL/gim_BeneficiariosEmpresaCliente.cs)
CREATE TABLE [dbo].[gim_BeneficiariosEmpresaCliente] (
    [ben_dtmFechaRegistro] DATETIME NOT NULL,
    [ben_intPlan] INT NOT NULL,
    [ben_intSucursal] INT NOT NULL,
    [ben_modificado] INT NOT NULL,
    [ben_Seleccionado] BIT NOT NULL,
    [ben_strIdentificacionBeneficiario] NVARCHAR(100) NOT NULL,
    [ben_strIdentificacionEmpleado] NVARCHAR(MAX) NULL,
    [ben_strNitEmpresa] NVARCHAR(100) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_gim_BeneficiariosEmpresaCliente] PRIMARY KEY ([ben_strIdentificacionBeneficiario], [ben_strNitEmpresa], [cdgimnasio])
);
GO
