-- dbo.spConsultar_salon_sucu: the rooms of a branch (AbstractEntityDataContext function, spConsultar_salon_sucuResult:
-- idsalon, Descrip_sal; caller: SalonesBll.consultar_salones), from tblDanza_salon.
CREATE PROCEDURE dbo.spConsultar_salon_sucu
    @idsede INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT S.idsalon, S.Descrip_sal
    FROM dbo.tblDanza_salon S
    WHERE S.idfksucursal = @idsede
    ORDER BY S.Descrip_sal;
END
GO
