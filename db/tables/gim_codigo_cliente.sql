-- dbo.gim_codigo_cliente: mapped by gim_codigo_cliente (001_NorriVoCore/src/DAL/gim_codigo_cliente.cs)
CREATE TABLE [dbo].[gim_codigo_cliente] (
    [gim_con_cod] INT NOT NULL,
    [gim_tip_cod] NVARCHAR(1) NULL,
    [gim_num_cod] INT NULL,
    [gim_ced_cli_cod] FLOAT NULL,
    [gim_codigo] NVARCHAR(15) NULL,
    [gim_fec_cod] SMALLDATETIME NULL,
    [gim_fec_ult_ing] SMALLDATETIME NULL,
    [gim_cod_modificado] BIT NOT NULL
);
GO
