-- dbo.vwVisitantesVigentes: mapped by vwVisitantesVigentes (001_NorriVoCore/src/DAL/vwVisitantesVigentes.designer.cs)
-- Visitors (gim_clientes_especiales) who have not yet used their courtesy entry.
CREATE VIEW [dbo].[vwVisitantesVigentes]
AS
SELECT
    v.cli_identifi AS [cli_identifi],
    v.cli_tipo_identifi AS [cli_tipo_identifi],
    v.cli_nombres AS [cli_nombres],
    v.cli_primer_apellido AS [cli_primer_apellido],
    v.cli_segundo_apellido AS [cli_segundo_apellido],
    v.cli_fecha_ingreso AS [cli_fecha_ingreso],
    CAST(v.cli_telefono AS FLOAT) AS [cli_telefono],
    v.cli_direccion AS [cli_direccion],
    v.cli_email AS [cli_email],
    v.cli_cortesia AS [cli_cortesia],
    v.cli_entrar_conocer AS [cli_entrar_conocer],
    v.cli_entro_cortesia AS [cli_entro_cortesia],
    v.cli_fecha_entrada_cortesia AS [cli_fecha_entrada_cortesia],
    v.cli_como_supo AS [cli_como_supo],
    v.cli_modificado AS [cli_modificado],
    v.cli_sede AS [cli_sede],
    v.cli_intfkSucursal AS [cli_intfkSucursal],
    v.cli_foto AS [cli_foto],
    v.cli_bitEsInvitado AS [cli_bitEsInvitado],
    v.cli_strIdInvita AS [cli_strIdInvita],
    v.Id AS [intId],
    v.bool_modificado_replica AS [bool_modificado_replica]
FROM dbo.gim_clientes_especiales v
WHERE ISNULL(v.cli_entro_cortesia, 0) = 0;
GO
