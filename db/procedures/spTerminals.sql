-- dbo.spTerminals: the access terminals of a gym (dbo.Terminal) for TerminalsBll.GetTerminals / GetTerminalsActivos
-- (Empleado/Administracion/Terminals web methods GetTerminals, GetTerminalsList). Filters: @branchId, @typeTerminal
-- (0 = any), @name, @ipAddress (part of; '' = any). @action GetTerminals lists every state, GetTerminalsActivos the
-- active ones. Columns named as eTerminal's properties (ConvertDataTableToList maps them by name), with the branch
-- name (gim_sucursales) and the terminal type's description (TerminalTypes).
CREATE PROCEDURE dbo.spTerminals
    @gymId INT,
    @branchId INT = 0,
    @name NVARCHAR(200) = '',
    @ipAddress NVARCHAR(100) = '',
    @typeTerminal INT = 0,
    @action VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT t.ter_intId AS terminalId, t.cdgimnasio AS gymId, t.ter_intBranchId AS branchId,
           ISNULL(s.suc_strNombre, '') AS branchName, t.ter_strIpAddress AS ipAddress,
           t.ter_bitServesToOutput AS toExit, t.ter_bitServesToInputAndOutput AS forEntryAndExit,
           t.ter_intTimeWaitAnswerReplicate AS timeWaitAnswerReplicate, ISNULL(t.FK_TerminalTypeId, 0) AS terminalType,
           tt.description AS terminalTypeDescription, t.ter_bitCardMode AS cardMode, t.ter_strPort AS port,
           ISNULL(t.ter_intSpeedPort, 0) AS speedPort, t.name, ISNULL(t.state, 0) AS state, t.Zonas AS idZona, t.snTerminal
    FROM dbo.Terminal t
    LEFT JOIN dbo.gim_sucursales s ON s.suc_intpkIdentificacion = t.ter_intBranchId AND s.cdgimnasio = t.cdgimnasio
    LEFT JOIN dbo.TerminalTypes tt ON tt.PK_TerminalTypeId = t.FK_TerminalTypeId
    WHERE t.cdgimnasio = @gymId
      AND (ISNULL(@branchId, 0) = 0 OR t.ter_intBranchId = @branchId)
      AND (ISNULL(@typeTerminal, 0) = 0 OR t.FK_TerminalTypeId = @typeTerminal)
      AND (ISNULL(@name, '') = '' OR t.name LIKE '%' + @name + '%')
      AND (ISNULL(@ipAddress, '') = '' OR t.ter_strIpAddress LIKE '%' + @ipAddress + '%')
      AND (@action = 'GetTerminals' OR (@action = 'GetTerminalsActivos' AND t.state = 1))
    ORDER BY t.ter_intBranchId, t.name;
END
GO
