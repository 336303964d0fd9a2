-- dbo.sp_InformeReferidos: the referrals report (InformeBll.GetDatosInformeReferidos; caller: Informes/Referidos,
-- cargarInforme). The gym's referrals (gim_Referido), of [@fechaDesde, @fechaHasta] when @conFecha, with the client
-- who referred (the client whose mail is ref_Correo_Refente: cli_identifi, Nombre) and the sign-up date of the
-- referred person once a client (cli_fecha_ingreso of the client with ref_Correo_Referido); of the referring clients
-- of the seller @ddlcomercialEmpleado (emp_identifi, as gim_clientes.cli_comercial holds it; empty, '0' or 'TODOS':
-- all). Also ref_Nombre_Referido, ref_Estado, ref_Fecha_Referido, ref_Correo_Referido, ref_Codigo_Referido.
CREATE PROCEDURE dbo.sp_InformeReferidos
    @cdgimnasio INT,
    @conFecha BIT,
    @fechaDesde DATETIME,
    @fechaHasta DATETIME,
    @ddlcomercialEmpleado VARCHAR(50) = NULL
AS
BEGIN
    SET NOCOUNT ON;

    SELECT ISNULL(C.cli_identifi, '') AS cli_identifi,
           LTRIM(RTRIM(ISNULL(C.cli_nombres, '') + ' ' + ISNULL(C.cli_primer_apellido, '') + ' ' + ISNULL(C.cli_segundo_apellido, ''))) AS Nombre,
           R.ref_Nombre_Referido, R.ref_Estado, R.ref_Fecha_Referido, R.ref_Correo_Referido, R.ref_Codigo_Referido,
           (SELECT MIN(CR.cli_fecha_ingreso) FROM dbo.gim_clientes CR WHERE CR.cdgimnasio = R.cdgimnasio AND CR.cli_mail = R.ref_Correo_Referido) AS cli_fecha_ingreso
    FROM dbo.gim_Referido R
    LEFT JOIN dbo.gim_clientes C ON C.cdgimnasio = R.cdgimnasio AND C.cli_mail = R.ref_Correo_Refente
    WHERE R.cdgimnasio = @cdgimnasio
      AND (ISNULL(@conFecha, 0) = 0 OR (R.ref_Fecha_Referido >= @fechaDesde AND R.ref_Fecha_Referido < DATEADD(day, 1, @fechaHasta)))
      AND (ISNULL(@ddlcomercialEmpleado, '') IN ('', '0', 'TODOS') OR CAST(CAST(C.cli_comercial AS BIGINT) AS VARCHAR(20)) = @ddlcomercialEmpleado)
    ORDER BY R.ref_Fecha_Referido DESC;
END
GO
