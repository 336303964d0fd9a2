-- dbo.vw_VisitorsList: mapped by vw_VisitorsList (001_NorriVoCore/src/DAL/vw_VisitorsList.cs)
-- Visitor list with branch, health-insurer and sales-adviser names.
CREATE VIEW [dbo].[vw_VisitorsList]
AS
SELECT
    CAST(CAST(v.cli_identifi AS BIGINT) AS VARCHAR(50)) AS [cli_identifi],
    ISNULL(v.cli_nombres, '') + ' ' + ISNULL(v.cli_primer_apellido, '') + ' ' + ISNULL(v.cli_segundo_apellido, '') AS [Nombre],
    v.cli_telefono AS [cli_telefono],
    ISNULL(v.cli_direccion, '') AS [cli_direccion],
    ISNULL(v.cli_email, '') AS [cli_email],
    ISNULL(CONVERT(VARCHAR(10), v.cli_fecha_ingreso, 103), '') AS [cli_fecha_ingreso],
    v.cli_como_supo AS [ComoSupo],
    ISNULL(s.suc_strNombre, '') AS [suc_strNombre],
    ISNULL(ep.eps_nombre, '') AS [EPS],
    ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') + ' ' + ISNULL(e.emp_segundo_apellido, '') AS [Comercial],
    v.cli_envioemail AS [cli_envioemail],
    v.cli_envioSMS AS [cli_envioSMS],
    v.cli_entrar_conocer AS [Prospecto],
    v.cdgimnasio AS [cdgimnasio]
FROM dbo.gim_clientes_especiales v
    LEFT JOIN dbo.gim_sucursales s ON s.suc_intpkIdentificacion = v.cli_intfkSucursal AND s.cdgimnasio = v.cdgimnasio
    LEFT JOIN dbo.gim_eps ep ON ep.eps_codigo = v.cli_intEPS AND ep.cdgimnasio = v.cdgimnasio
    LEFT JOIN dbo.gim_empleados e ON e.emp_identifi = v.cli_comercial AND e.cdgimnasio = v.cdgimnasio;
GO
