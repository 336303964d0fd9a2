-- dbo.gim_tipo_identificacion: mapped by gim_tipo_identificacion (001_NorriVoCore/src/DAL/DALControllerGimSoft.designer.cs)
CREATE TABLE [dbo].[gim_tipo_identificacion] (
    [tipoiden_codigo] INT NOT NULL,
    [tipoiden_descripc] VARCHAR(50) NOT NULL,
    [tipoiden_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bool_Modificado_Medisoft] BIT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    [tipoiden_equivalencia] VARCHAR(15) NULL,
    CONSTRAINT [PK_gim_tipo_identificacion] PRIMARY KEY ([tipoiden_codigo], [cdgimnasio])
);
GO
