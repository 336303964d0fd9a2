-- dbo.spListaBeneficiarios: the beneficiaries that a client company (@Nit) registered with the gym, for the company
-- portal's list (Empresa/ListaBeneficiarios, through BeneficiariosEmpresaClienteBll.GetListaEneficiariosEmpresaCliente).
-- Columns as the list reads them (spListaBeneficiariosResult): the beneficiary client's data, the branch, the plan
-- chosen and its value at that branch (0 when the branch has no value), whether the beneficiary has a current plan
-- (PlanVigente SI/NO) and the expiry of his last plan (the registration date when he has none).
CREATE PROCEDURE dbo.spListaBeneficiarios
    @cdgimnasio INT,
    @Nit VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT ben.ben_dtmFechaRegistro AS Fecha, LTRIM(RTRIM(cli.cli_nombres)) AS Nombres,
           LTRIM(RTRIM(ISNULL(cli.cli_primer_apellido, '') + ' ' + ISNULL(cli.cli_segundo_apellido, ''))) AS Apellidos,
           ben.ben_strIdentificacionBeneficiario AS IdentificacionBen, ISNULL(ben.ben_strIdentificacionEmpleado, '') AS IdentificacionEmp,
           cli.cli_mail AS Correo, cli.cli_telefono AS Telefono, suc.suc_strNombre AS Sede, ben.cdgimnasio, ben.ben_intSucursal AS IdSucursal,
           ISNULL(plasuc.plansuc_floValor, 0) AS Valor, ben.ben_Seleccionado AS Seleccionado, pla.pla_descripc AS [Plan],
           ISNULL((SELECT MAX(pu.plusu_fecha_vcto) FROM dbo.gim_planes_usuario pu
                    WHERE pu.cdgimnasio = ben.cdgimnasio AND pu.plusu_identifi_cliente = ben.ben_strIdentificacionBeneficiario
                      AND ISNULL(pu.plusu_est_anulada, 0) = 0), ben.ben_dtmFechaRegistro) AS FechaVencimiento,
           CASE WHEN EXISTS (SELECT 1 FROM dbo.gim_planes_usuario pu
                              WHERE pu.cdgimnasio = ben.cdgimnasio AND pu.plusu_identifi_cliente = ben.ben_strIdentificacionBeneficiario
                                AND ISNULL(pu.plusu_est_anulada, 0) = 0 AND pu.plusu_fecha_vcto >= CONVERT(DATE, GETDATE()))
                THEN 'SI' ELSE 'NO' END AS PlanVigente
      FROM dbo.gim_BeneficiariosEmpresaCliente ben
     INNER JOIN dbo.gim_clientes cli ON cli.cdgimnasio = ben.cdgimnasio AND cli.cli_identifi = ben.ben_strIdentificacionBeneficiario
      LEFT JOIN dbo.gim_sucursales suc ON suc.cdgimnasio = ben.cdgimnasio AND suc.suc_intpkIdentificacion = ben.ben_intSucursal
      LEFT JOIN dbo.gim_planes pla ON pla.cdgimnasio = ben.cdgimnasio AND pla.pla_codigo = ben.ben_intPlan
      LEFT JOIN dbo.gim_planes_sucursal plasuc ON plasuc.cdgimnasio = ben.cdgimnasio AND plasuc.plansuc_intpkSucursal = ben.ben_intSucursal
                                              AND plasuc.plansuc_intpkPlan = ben.ben_intPlan
     WHERE LTRIM(RTRIM(ben.ben_strNitEmpresa)) = @Nit AND ben.cdgimnasio = @cdgimnasio
     ORDER BY ben.ben_strIdentificacionEmpleado;
END
GO
