-- dbo.PEL_CobroRecuDebito: mapped by PEL_CobroRecuDebito (001_NorriVoCore/src/DAL/CoreWCFDTO.designer.cs)
CREATE TABLE [dbo].[PEL_CobroRecuDebito] (
    [crd_intId] INT IDENTITY(1,1) NOT NULL,
    [crd_strIdentificacion] VARCHAR(15) NOT NULL,
    [crd_intPlan] INT NOT NULL,
    [crd_intSucursal] INT NOT NULL,
    [crd_FechaUltimoReintento] DATETIME NOT NULL,
    [crd_FechaSiguientePago] DATETIME NOT NULL,
    [crd_cdgimnasio] INT NOT NULL,
    [crd_intEstado] INT NOT NULL,
    [crd_Reintentos] INT NOT NULL,
    [crd_activa] BIT NULL,
    [crd_cobropendiente] BIT NULL,
    [crd_pla_inscripcion] INT NULL,
    CONSTRAINT [PK_PEL_CobroRecuDebito] PRIMARY KEY ([crd_intId])
);
GO
