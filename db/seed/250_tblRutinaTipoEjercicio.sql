-- The kinds of exercise of a routine (RutinaTipoEjercicioBll.ConsultarTipos; the trainer's pages match the
-- NombreTipoEjercicio of each exercise they save against strNombre). Named as the code names the exercises' kinds
-- (VideosEjercicios.aspx.cs: Flexibilidad, Fuerza, Cardio). No page of the site creates them.
INSERT INTO dbo.tblRutinaTipoEjercicio (strNombre) VALUES ('Flexibilidad');
INSERT INTO dbo.tblRutinaTipoEjercicio (strNombre) VALUES ('Fuerza');
INSERT INTO dbo.tblRutinaTipoEjercicio (strNombre) VALUES ('Cardio');
GO
