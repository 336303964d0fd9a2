-- dbo.gim_tipo_empleado: mapped by gim_tipo_empleado (001_NorriVoCore/src/DAL/DALControllerGimSoft.designer.cs)
CREATE TABLE [dbo].[gim_tipo_empleado] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [tipoemp_codigo] INT NOT NULL,
    [tipoemp_descripcion] VARCHAR(50) NULL,
    [tipoemp_coequipero] BIT NULL,
    [tipoemp_prerequisito_liqinct] INT NULL,
    [tipoemp_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [tipoemp_AfecDNL] BIT NULL,
    [tipoemp_estado] BIT NULL,
    CONSTRAINT [PK_gim_tipo_empleado] PRIMARY KEY ([cdgimnasio], [tipoemp_codigo])
);
GO
