-- dbo.gim_MvtoDebAutom: mapped by gim_MvtoDebAutom (001_NorriVoCore/src/DAL/gim_MvtoDebAutom.cs)
CREATE TABLE [dbo].[gim_MvtoDebAutom] (
    [mvtoDA_identifi] VARCHAR(20) NOT NULL,
    [mvtoDA_fecha] DATETIME NOT NULL,
    [mvtoDA_aprobado] BIT NOT NULL,
    [mvtoDA_procesado] BIT NOT NULL,
    [mvtoDA_descripcion] VARCHAR(200) NOT NULL,
    [mvtoDA_factura] INT NULL,
    [mvtoDA_valor] FLOAT NULL,
    [mvtoDA_sucursal] INT NOT NULL,
    [intId] INT IDENTITY(1,1) NOT NULL,
    [mvtoDA_modificado] INT NOT NULL,
    [bool_modificado_replica] BIT NULL,
    [mvtoDA_referencia] VARCHAR(MAX) NULL,
    [cdgimnasio] INT NOT NULL
);
GO
