-- dbo.gim_saldos: mapped by gim_saldos (001_NorriVoCore/src/DAL/Conexion.cs)
CREATE TABLE [dbo].[gim_saldos] (
    [sal_numero] INT NOT NULL,
    [sal_identifi_cliente] FLOAT NULL,
    [sal_valor] INT NULL,
    [sal_fecha_saldo] SMALLDATETIME NULL,
    [sal_descripcion] NVARCHAR(50) NULL,
    [sal_fecha_pago] SMALLDATETIME NULL,
    [sal_debe] BIT NOT NULL,
    [sal_usuario_recibe] FLOAT NULL,
    [sal_modificado] BIT NOT NULL,
    [sal_sede] INT NULL,
    [sal_intfkSucursal] INT NULL
);
GO
