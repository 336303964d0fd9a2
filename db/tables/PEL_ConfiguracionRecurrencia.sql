-- dbo.PEL_ConfiguracionRecurrencia: mapped by PEL_ConfiguracionRecurrencia (001_NorriVoCore/src/DAL/CoreWCFDTO.designer.cs)
CREATE TABLE [dbo].[PEL_ConfiguracionRecurrencia] (
    [idRecurencia] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [conf_strTipoReintento] NVARCHAR(6) NOT NULL,
    [conf_intNumeroDias] INT NOT NULL,
    [conf_intNumeroReintentos] INT NOT NULL,
    [conf_intDiaMes] INT NOT NULL,
    CONSTRAINT [PK_PEL_ConfiguracionRecurrencia] PRIMARY KEY ([idRecurencia], [cdgimnasio])
);
GO
