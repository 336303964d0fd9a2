-- dbo.gim_clases_spinning: mapped by gim_clases_spinning (001_NorriVoCore/src/DAL/gim_clases_spinning.cs)
CREATE TABLE [dbo].[gim_clases_spinning] (
    [clas_PKintcodigo] INT NOT NULL,
    [clas_strDescripcion] VARCHAR(150) NULL,
    [clas_dtmFechaInicia] DATETIME NULL,
    [clas_dtmFechaFin] DATETIME NULL,
    [clas_dtmHora] DATETIME NULL,
    [clas_intCantidadMaquinas] INT NULL,
    [clas_strProfesor] VARCHAR(150) NULL,
    [clas_blnLunes] BIT NULL,
    [clas_blnMartes] BIT NULL,
    [clas_blnMiercoles] BIT NULL,
    [clas_blnJueves] BIT NULL,
    [clas_blnViernes] BIT NULL,
    [clas_blnSabado] BIT NULL,
    [clas_blnDomingo] BIT NULL,
    [clas_blnFestivos] BIT NULL,
    [clas_blnActivo] BIT NULL,
    [clas_intSede] INT NULL,
    [clas_intModificado] INT NULL,
    [clas_intSucursal] INT NOT NULL,
    [bool_modificado_replica] BIT NULL,
    [clas_megas] INT NULL,
    [res_megas] INT NULL
);
GO
