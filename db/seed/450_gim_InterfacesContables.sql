-- The accounting interfaces the files of Empleado/Modulo/Gestion_Interfaces are written for
-- (InterfacesContablesBll.getInterfacesContablesxArchivos: "01" with its files Contabilidad and Terceros, "02" SONFSIN),
-- as its lists read them (Codigo, NombreInterfaz, NombreArchivo, DescripcionArchivo, ExtensionArchivo); the page sends
-- Codigo|NombreArchivo back. No page of the site writes them. The table keys one file an interface: "01" lists its
-- Contabilidad file.
INSERT INTO dbo.gim_InterfacesContables (Codigo, NombreInterfaz, NombreArchivo, DescripcionArchivo, ExtensionArchivo)
VALUES ('01', 'ALEGRA', 'Contabilidad', 'Movimiento contable de las ventas', 'txt');
GO
INSERT INTO dbo.gim_InterfacesContables (Codigo, NombreInterfaz, NombreArchivo, DescripcionArchivo, ExtensionArchivo)
VALUES ('02', 'SONFSIN', 'SONFSIN', 'Ventas para SONFSIN', 'txt');
GO
-- The parameters of interface "01" of gym 1, in the order its file writers read them, with the values the writers
-- take when a parameter is missing (InterfacesContablesBll.GenerarArchivoPlano01_Contabilidad / _Terceros); no page
-- writes them (insertMaestroInterfacesContables has no caller).
INSERT INTO dbo.gim_MaestroInterfacesContables (cdgimnasio, CodigoInterfacesContable, MaestroInterfacesContablesID, Parametro, ValorParametro)
VALUES (1, '01', 1, 'TIPO_DE_COMPROBANTE', 'F'), (1, '01', 2, 'CUENTA_CONTABLE_IVA', '24080501'), (1, '01', 3, 'CENTRO_DE_COSTOS', '0000'),
       (1, '01', 4, 'TIPO_DEBITO_O_CREDITO', 'C'), (1, '01', 5, 'FECHA_VTO_DOC_CRUCE', '        '), (1, '01', 6, 'CODIGO_BODEGA', '0'),
       (1, '01', 7, 'TIPO_DE_CLIENTE', 'C'), (1, '01', 8, 'SUCURSAL', '000'), (1, '01', 9, 'ESTADO', 'A');
GO
