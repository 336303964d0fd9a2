-- dbo.gim_PagosXbeneficiario: mapped by gim_PagosXbeneficiario (001_NorriVoCore/src/DAL/gim_PagosXbeneficiario.cs)
CREATE TABLE [dbo].[gim_PagosXbeneficiario] (
    [IdPagoEmpleado] INT IDENTITY(1,1) NOT NULL,
    [Fecha] DATETIME NULL,
    [NitEmpresa] VARCHAR(20) NULL,
    [IdentificacionBeneficiario] VARCHAR(20) NULL,
    [IdPlan] INT NULL,
    [IdSucursal] INT NULL,
    [FkReferencia] VARCHAR(32) NULL,
    CONSTRAINT [PK_gim_PagosXbeneficiario] PRIMARY KEY ([IdPagoEmpleado])
);
GO
