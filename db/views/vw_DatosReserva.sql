-- dbo.vw_DatosReserva: mapped by vw_DatosReserva (001_NorriVoCore/src/DAL/vw_DatosReserva.cs)
-- Reservations (the mapping reads only the timetable id).
CREATE VIEW [dbo].[vw_DatosReserva]
AS
SELECT
    r.cdhorario_clase AS [cdhorario_clase]
FROM dbo.gim_reservas r;
GO
