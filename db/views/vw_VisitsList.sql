-- dbo.vw_VisitsList: mapped by vw_VisitsList (001_NorriVoCore/src/DAL/vw_VisitsList.cs)
-- Visits with the names of the visitor (a prospect, else a plain visitor), the visited and authorising employees and the users who wrote the row.
CREATE VIEW [dbo].[vw_VisitsList]
AS
SELECT
    vi.Id AS [Id],
    vi.VisitorId AS [VisitorId],
    CASE WHEN v.cli_identifi IS NOT NULL THEN ISNULL(v.cli_nombres, '') + ' ' + ISNULL(v.cli_primer_apellido, '') + ' ' + ISNULL(v.cli_segundo_apellido, '')
         ELSE ISNULL(vs.vis_strName, '') + ' ' + ISNULL(vs.vis_strFirstLastName, '') + ' ' + ISNULL(vs.vis_strSecondLastName, '') END AS [name],
    vi.Branch AS [Branch],
    s.suc_strNombre AS [suc_strNombre],
    vi.VisitedPerson AS [VisitedPersonId],
    ISNULL(ev.emp_nombre, '') + ' ' + ISNULL(ev.emp_primer_apellido, '') + ' ' + ISNULL(ev.emp_segundo_apellido, '') AS [visitedPerson],
    vi.WhoAuthorized AS [WhoAuthorizedId],
    ISNULL(ea.emp_nombre, '') + ' ' + ISNULL(ea.emp_primer_apellido, '') + ' ' + ISNULL(ea.emp_segundo_apellido, '') AS [whoAuthorized],
    vi.DateVisit AS [DateVisit],
    en.enusu_fecha_entrada AS [enusu_fecha_entrada],
    en.enusu_fecha_salida AS [enusu_fecha_salida],
    vi.CreatedUser AS [CreatedUserId],
    ISNULL(ec.emp_nombre, '') + ' ' + ISNULL(ec.emp_primer_apellido, '') + ' ' + ISNULL(ec.emp_segundo_apellido, '') AS [createdUser],
    vi.CreatedDate AS [CreatedDate],
    vi.ModifiedUser AS [ModifiedUserId],
    ISNULL(em.emp_nombre, '') + ' ' + ISNULL(em.emp_primer_apellido, '') + ' ' + ISNULL(em.emp_segundo_apellido, '') AS [modifiedUser],
    vi.ModifiedDate AS [ModifiedDate],
    vi.DateFinalizeVisit AS [DateFinalizeVisit],
    vi.VisitTime AS [VisitTime],
    DATEDIFF(minute, en.enusu_fecha_entrada, en.enusu_fecha_salida) AS [realTime],
    vi.VisitReason AS [VisitReason],
    vi.ElementsIn AS [ElementsIn],
    vi.ElementsOut AS [ElementsOut],
    vi.Observations AS [Observations],
    CASE WHEN vi.DateFinalizeVisit IS NOT NULL THEN 'Finalizada' WHEN en.enusu_fecha_entrada IS NOT NULL THEN 'En curso' ELSE 'Programada' END AS [visitState],
    vi.cdgimnasio AS [cdgimnasio]
FROM dbo.Visit vi
    LEFT JOIN dbo.gim_clientes_especiales v ON CAST(CAST(v.cli_identifi AS BIGINT) AS VARCHAR(50)) = vi.VisitorId AND v.cdgimnasio = vi.cdgimnasio
    LEFT JOIN dbo.Visitors vs ON vs.vis_strVisitorId = vi.VisitorId AND vs.cdgimnasio = vi.cdgimnasio
    LEFT JOIN dbo.gim_sucursales s ON s.suc_intpkIdentificacion = vi.Branch AND s.cdgimnasio = vi.cdgimnasio
    LEFT JOIN dbo.gim_empleados ev ON ev.emp_identifi = vi.VisitedPerson AND ev.cdgimnasio = vi.cdgimnasio
    LEFT JOIN dbo.gim_empleados ea ON ea.emp_identifi = vi.WhoAuthorized AND ea.cdgimnasio = vi.cdgimnasio
    LEFT JOIN dbo.gim_empleados ec ON ec.emp_identifi = vi.CreatedUser AND ec.cdgimnasio = vi.cdgimnasio
    LEFT JOIN dbo.gim_empleados em ON em.emp_identifi = vi.ModifiedUser AND em.cdgimnasio = vi.cdgimnasio
    LEFT JOIN dbo.gim_entradas_usuarios_Historico en ON en.enusu_VisitId = vi.Id AND en.cdgimnasio = vi.cdgimnasio;
GO
