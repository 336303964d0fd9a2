-- The first branch of gym 1. SucursalesBll.llenarDDL lists it (suc_intpkIdentificacion /
-- suc_strNombre) at employee sign-in, and registrarInicioSesion_Empleado reads suc_strNombre
-- (trimmed), suc_Codigo_MSW and suc_strfkGimnasioNit. The clients' masters page reads the three field labels
-- (suc_strDescripcionCampo1..3), which the branches page saves.
INSERT INTO dbo.gim_sucursales (suc_intpkIdentificacion, cdgimnasio, suc_strfkGimnasioNit, suc_strCodigo, suc_strNombre, suc_strDireccion, suc_strTelefono, suc_bitActiva, suc_Codigo_MSW, suc_modificado, bool_modificado_replica, bits_replica, intFkIdDocumentoSoporte, suc_strDescripcionCampo1, suc_strDescripcionCampo2, suc_strDescripcionCampo3)
VALUES (1, 1, '900000001', '1', 'Principal', 'Calle 1 # 1-1', '6010000000', 1, 1, 1, 0, '', 0, '', '', '');
GO
