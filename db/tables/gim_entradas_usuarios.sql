-- dbo.gim_entradas_usuarios: mapped by gim_entradas_usuarios (001_NorriVoCore/src/DAL/gim_entradas_usuarios.cs)
CREATE TABLE [dbo].[gim_entradas_usuarios] (
    [bits_replica] NVARCHAR(MAX) NULL,
    [bool_modificado_replica] BIT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [enusu_blnrestotiquete] BIT NULL,
    [enusu_fecha_entrada] DATETIME NULL,
    [enusu_fecha_salida] DATETIME NULL,
    [enusu_hora_entrada] DATETIME NULL,
    [enusu_hora_salida] DATETIME NULL,
    [enusu_identifi] NVARCHAR(MAX) NULL,
    [enusu_intnumero] INT NULL,
    [enusu_modificado] INT NOT NULL,
    [enusu_numero] INT NOT NULL,
    [enusu_plan] INT NOT NULL,
    [enusu_referenciacodigo] NVARCHAR(MAX) NULL,
    [enusu_referenciadesc] NVARCHAR(MAX) NULL,
    [enusu_sede] INT NULL,
    [enusu_strconcepto] NVARCHAR(MAX) NULL,
    [enusu_strtipoventa] NVARCHAR(MAX) NULL,
    [enusu_sucursal] INT NOT NULL,
    CONSTRAINT [PK_gim_entradas_usuarios] PRIMARY KEY ([cdgimnasio], [enusu_numero], [enusu_sucursal])
);
GO
