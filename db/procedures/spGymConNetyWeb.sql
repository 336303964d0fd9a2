-- dbo.spGymConNetyWeb: the applications a company of the central platform has a current plan for (dMelleTia.
-- TablaGymConNetyWeb, @Operacion 'TablaGymConNetyWeb', on the central platform's connection; staff sign-in after the
-- licence answer, RegistrarSesion: more than one row means the gym has the desktop system besides the web). One row a
-- application of the company's current plan details (tblDetallePlanes). Nothing is written: no plan is given here.
CREATE PROCEDURE dbo.spGymConNetyWeb
    @Operacion VARCHAR(50),
    @idMelleTia INT
AS
BEGIN
    SET NOCOUNT ON;

    IF @Operacion = 'TablaGymConNetyWeb'
        SELECT d.intfkIdAplicacion, MAX(d.datFechaFin) AS datFechaFin
        FROM dbo.tblDetallePlanes d
        WHERE d.intfkIdEmpresa = @idMelleTia AND GETDATE() BETWEEN d.datFechaInicio AND d.datFechaFin
        GROUP BY d.intfkIdAplicacion;
END
GO
