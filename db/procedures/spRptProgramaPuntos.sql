-- dbo.spRptProgramaPuntos: the clients' points of the points programs (tblPrograma_Puntos_Encabezado of
-- tblConfiguracion_Programa_Puntos) last registered between two days, of program @ProgPuntos, kind @AcumulaPor
-- ('Factura' or 'Ingresos': how the program accumulates) and state @Estado ('Activo'/'Inactivo'), each '', '0' or
-- 'Todos' for all; @branchId filters nothing (the points are the gym's). Caller: InformeBll.GetProgramaPuntos
-- (Informes/InformeProgramadePuntos).
CREATE PROCEDURE dbo.spRptProgramaPuntos
    @gymId INT,
    @branchId INT = 0,
    @initialDate DATETIME,
    @finalDate DATETIME,
    @AcumulaPor VARCHAR(50) = '',
    @ProgPuntos VARCHAR(50) = '',
    @Estado VARCHAR(50) = ''
AS
BEGIN
    SET NOCOUNT ON;

    SELECT cp.nombrePrograma AS Programa, CAST(ISNULL(pe.Puntos_Total, 0) AS INT) AS Puntos, cp.fechaInicio AS FechaInicio, cp.fechaFinal AS FechaFinal,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Nombre, CASE WHEN cp.bitAcumularPuntosXfactura = 1 THEN 'Factura' ELSE 'Ingresos' END AS TipoAcumula,
           CASE WHEN ISNULL(pe.bitEstado, 0) = 1 THEN 'Activo' ELSE 'Inactivo' END AS Estado
    FROM dbo.tblPrograma_Puntos_Encabezado pe
    INNER JOIN dbo.tblConfiguracion_Programa_Puntos cp ON cp.cdgimnasio = pe.cdgimnasio AND cp.id = pe.idFkProgramaPuntos
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = pe.cdgimnasio AND c.cli_identifi = pe.IdentificacionCliente
    WHERE pe.cdgimnasio = @gymId
      AND CAST(ISNULL(pe.Fecha_UltimoRegistro_Puntos, pe.Fecha_Creacion) AS DATE) BETWEEN CAST(@initialDate AS DATE) AND CAST(@finalDate AS DATE)
      AND (ISNULL(@ProgPuntos, '') IN ('', '0', 'Todos') OR CAST(cp.id AS VARCHAR(20)) = @ProgPuntos)
      AND (ISNULL(@AcumulaPor, '') IN ('', '0', 'Todos') OR (CASE WHEN cp.bitAcumularPuntosXfactura = 1 THEN 'Factura' ELSE 'Ingresos' END) = @AcumulaPor)
      AND (ISNULL(@Estado, '') IN ('', '0', 'Todos') OR (CASE WHEN ISNULL(pe.bitEstado, 0) = 1 THEN 'Activo' ELSE 'Inactivo' END) = @Estado)
    ORDER BY Programa, Nombre;
END
GO
