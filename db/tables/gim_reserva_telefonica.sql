-- dbo.gim_reserva_telefonica: mapped by gim_reserva_telefonica (001_NorriVoCore/src/DAL/gim_reserva_telefonica.cs)
CREATE TABLE [dbo].[gim_reserva_telefonica] (
    [cdreserva] INT IDENTITY(1,1) NOT NULL,
    [cdcliente] INT NOT NULL,
    [cdclase] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [cdhorario_clase] INT NOT NULL,
    [fecha_clase] DATETIME NOT NULL,
    [estado] VARCHAR(20) NOT NULL,
    [fecha_reserva] DATETIME NOT NULL,
    [res_modificado] INT NOT NULL
);
GO
