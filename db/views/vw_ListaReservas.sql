-- dbo.vw_ListaReservas: mapped by vw_ListaReservas (001_NorriVoCore/src/DAL/vw_ListaReservas.cs)
-- Reservations (the mapping reads only the gym).
CREATE VIEW [dbo].[vw_ListaReservas]
AS
SELECT
    r.cdclase AS [cdclase],
    r.cdgimnasio AS [cdgimnasio],
    r.estado AS [estado],
    r.fecha_clase AS [fecha_clase]
FROM dbo.gim_reservas r;
GO
