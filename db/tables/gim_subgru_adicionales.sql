-- dbo.gim_subgru_adicionales: mapped by gim_subgru_adicionales (001_NorriVoCore/src/DAL/DLinqTables.cs)
CREATE TABLE [dbo].[gim_subgru_adicionales] (
    [subgru_adi_num_subgru_adi] INT NOT NULL,
    [subgru_adi_codigo_subgru] INT NOT NULL,
    [subgru_adi_desde_hora_adicional] INT NULL,
    [subgru_adi_hasta_hora_adicional] INT NULL,
    [subgru_adi_domingo_adicional] BIT NULL,
    [subgru_adi_lunes_adicional] BIT NULL,
    [subgru_adi_martes_adicional] BIT NULL,
    [subgru_adi_miercoles_adicional] BIT NULL,
    [subgru_adi_jueves_adicional] BIT NULL,
    [subgru_adi_viernes_adicional] BIT NULL,
    [subgru_adi_sabado_adicional] BIT NULL,
    [subgru_adi_festivo_adicional] BIT NULL,
    [subgru_adi_min_desde_adicional] INT NULL,
    [subgru_adi_min_hasta_adicional] INT NULL,
    [subgru_adi_modificado] INT NOT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_subgru_adicionales] PRIMARY KEY ([subgru_adi_num_subgru_adi], [subgru_adi_codigo_subgru], [cdgimnasio])
);
GO
