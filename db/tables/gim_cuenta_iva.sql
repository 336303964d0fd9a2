-- dbo.gim_cuenta_iva: mapped by gim_cuenta_iva (001_NorriVoCore/src/DAL/gim_cuenta_iva.designer.cs)
CREATE TABLE [dbo].[gim_cuenta_iva] (
    [porcentaje_iva] TINYINT NULL,
    [cuenta_asociada] NVARCHAR(20) NULL,
    [Consolidado] NTEXT NULL,
    [iva_modificado] BIT NOT NULL
);
GO
