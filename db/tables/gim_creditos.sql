-- dbo.gim_creditos: mapped by gim_creditos (001_NorriVoCore/src/DAL/gim_creditos.designer.cs)
CREATE TABLE [dbo].[gim_creditos] (
    [cre_numero] INT NOT NULL,
    [cre_identifi] FLOAT NULL,
    [cre_factura] INT NULL,
    [cre_fecha] DATETIME NULL,
    [cre_fecharealpago] DATETIME NULL,
    [cre_valor] FLOAT NULL,
    [cre_valor_abono] FLOAT NULL,
    [cre_pagado] BIT NOT NULL,
    [cre_anulado] BIT NOT NULL,
    [cre_sucursal] INT NOT NULL,
    [cre_modificado] INT NOT NULL,
    [cre_sede] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    [cre_fkdia_codigo] INT NOT NULL,
    [cre_bitIsRegistration] BIT NULL,
    CONSTRAINT [PK_gim_creditos] PRIMARY KEY ([cre_numero], [cre_sucursal], [cdgimnasio])
);
GO
