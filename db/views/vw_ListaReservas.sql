-- dbo.vw_ListaReservas: mapped by vw_ListaReservas (001_NorriVoCore/src/DAL/vw_ListaReservas.cs)
-- Reservations (the mapping reads only the gym).
CREATE VIEW [dbo].[vw_ListaReservas]
AS
SELECT
    r.cdgimnasio AS [cdgimnasio]
FROM dbo.gim_reservas r;
GO
