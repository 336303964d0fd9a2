-- A question of gym 1's medical survey (EncuestaInicialBll.consultarEncuestaGimnasio; with none,
-- Autoregistro/EncuestaMedica.aspx stops: "El gimnasio no tiene configurada la encuesta"). The
-- employee page Medisoft/Anamnesis/ConfigurarAnamnesis.aspx creates them, but the employee sign-in
-- stops at the outside service (wsMelleTia) here, so gym 1 gets its first one here. Written as
-- AnamnesisBll.insertarPregunta writes one (active, no alert).
INSERT INTO dbo.tblAnamnesis (strDescripcion, bitGeneraAlerta, intEmpresa, bitActivo, strUsuarioCreacion, datFechaCreacion)
VALUES (N'¿Tiene alguna enfermedad cardiaca?', 0, 1, 1, N'admin', '2026-01-01');
GO
