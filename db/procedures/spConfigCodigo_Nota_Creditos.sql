-- dbo.spConfigCodigo_Nota_Creditos: the gym's credit note numberings (gim_ConfigCodigo_Nota_Creditos), from the settings
-- page (ConsultaCodigosNotaCreditos, AplicarCambiosCodigosNotaCreditos) and the branches page (ConsultarConsetivoNotaCredito),
-- through CodigosNotaCreditosBLL, by @Tipo:
--   ConsultarTabla                   the gym's numberings (Id, Codigo, NombreNumeracion, NumeroInicialNC, NumeroFinalNC,
--                                    NumeroActualNC, bitEstado);
--   ConsultarConsecutivoNotaCredito  one row a branch that numbers its notes with numbering @Codigo (gim_sucursales.
--                                    intCodigoConfNotaCredito; @idsucursal '0': every branch): SUCURSAL, factura (the
--                                    branch's last note number, CreditNote), actual, inicio, desde, hasta (the numbering's
--                                    current, first, first and last numbers);
--   Actualizar                       numbering @Codigo takes the values sent; answers it;
--   any other                        a new numbering with the values sent (code @Codigo, the gym's next code when 0);
--                                    answers it.
CREATE PROCEDURE dbo.spConfigCodigo_Nota_Creditos
    @Tipo VARCHAR(50),
    @Codigo INT = 0,
    @cdgimnasio INT,
    @NombreNumeracion VARCHAR(MAX) = NULL,
    @NumeroInicialNC INT = 0,
    @NumeroFinalNC INT = 0,
    @NumeroActualNC INT = 0,
    @bitEstado BIT = 0,
    @idsucursal VARCHAR(20) = '0'
AS
BEGIN
    SET NOCOUNT ON;
    IF @Tipo = 'ConsultarTabla'
    BEGIN
        SELECT Id, Codigo, NombreNumeracion, NumeroInicialNC, NumeroFinalNC, NumeroActualNC, ISNULL(bitEstado, 0) AS bitEstado
        FROM dbo.gim_ConfigCodigo_Nota_Creditos
        WHERE cdgimnasio = @cdgimnasio
        ORDER BY Codigo;
        RETURN;
    END

    IF @Tipo = 'ConsultarConsecutivoNotaCredito'
    BEGIN
        SELECT s.suc_strNombre AS SUCURSAL,
               ISNULL((SELECT MAX(n.NumeroNotaCredito) FROM dbo.CreditNote n WHERE n.GYMID = @cdgimnasio AND n.BranchID = s.suc_intpkIdentificacion), 0) AS factura,
               c.NumeroActualNC AS actual, c.NumeroInicialNC AS inicio, c.NumeroInicialNC AS desde, c.NumeroFinalNC AS hasta
        FROM dbo.gim_sucursales s
            INNER JOIN dbo.gim_ConfigCodigo_Nota_Creditos c ON c.Codigo = s.intCodigoConfNotaCredito AND c.cdgimnasio = s.cdgimnasio
        WHERE s.cdgimnasio = @cdgimnasio AND s.intCodigoConfNotaCredito = @Codigo
          AND (ISNULL(@idsucursal, '0') = '0' OR CAST(s.suc_intpkIdentificacion AS VARCHAR(20)) = @idsucursal);
        RETURN;
    END

    IF @Tipo = 'Actualizar'
        UPDATE dbo.gim_ConfigCodigo_Nota_Creditos
        SET NombreNumeracion = @NombreNumeracion, NumeroInicialNC = @NumeroInicialNC, NumeroFinalNC = @NumeroFinalNC,
            NumeroActualNC = @NumeroActualNC, bitEstado = @bitEstado, FECHA = GETDATE()
        WHERE cdgimnasio = @cdgimnasio AND Codigo = @Codigo;
    ELSE
    BEGIN
        IF ISNULL(@Codigo, 0) = 0
            SELECT @Codigo = ISNULL(MAX(Codigo), 0) + 1 FROM dbo.gim_ConfigCodigo_Nota_Creditos WHERE cdgimnasio = @cdgimnasio;
        INSERT INTO dbo.gim_ConfigCodigo_Nota_Creditos (Codigo, cdgimnasio, NombreNumeracion, NumeroInicialNC, NumeroFinalNC, NumeroActualNC, bitEstado, FECHA)
        VALUES (@Codigo, @cdgimnasio, @NombreNumeracion, @NumeroInicialNC, @NumeroFinalNC, @NumeroActualNC, @bitEstado, GETDATE());
    END

    SELECT Id, Codigo, NombreNumeracion, NumeroInicialNC, NumeroFinalNC, NumeroActualNC, ISNULL(bitEstado, 0) AS bitEstado
    FROM dbo.gim_ConfigCodigo_Nota_Creditos
    WHERE cdgimnasio = @cdgimnasio AND Codigo = @Codigo;
END
GO
