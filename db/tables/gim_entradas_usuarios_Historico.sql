-- dbo.gim_entradas_usuarios_Historico: mapped by gim_entradas_usuarios_Historico (001_NorriVoCore/src/DAL/Access.designer.cs)
CREATE TABLE [dbo].[gim_entradas_usuarios_Historico] (
    [enusu_numero] INT NOT NULL,
    [enusu_identifi] VARCHAR(15) NOT NULL,
    [enusu_plan] INT NULL,
    [enusu_fecha_entrada] DATETIME NULL,
    [enusu_hora_entrada] DATETIME NULL,
    [enusu_fecha_salida] DATETIME NULL,
    [enusu_hora_salida] DATETIME NULL,
    [enusu_sucursal] SMALLINT NOT NULL,
    [enusu_modificado] INT NULL,
    [enusu_sede] INT NULL,
    [enusu_referenciacodigo] VARCHAR(50) NULL,
    [enusu_referenciadesc] VARCHAR(50) NULL,
    [enusu_strtipoventa] VARCHAR(50) NULL,
    [enusu_intnumero] INT NULL,
    [enusu_blnrestotiquete] BIT NULL,
    [enusu_strconcepto] NVARCHAR(50) NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [enusu_modificado_TG] BIT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    [enusu_VisitId] INT NULL
);
GO
