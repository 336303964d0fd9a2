-- dbo.tblEstados: the states of the central platform's records, by table (MelleTiaControler.dEstados passes
-- @strNombreTabla to UspTransaccionestblEstados ListarPorTabla; eEstados: IdEstado, NombreTabla, Estado).
-- The role and user pages bind them to their state lists and find a record's state by its text (strEstado).
CREATE TABLE [dbo].[tblEstados] (
    [intpkIdEstado] INT NOT NULL,
    [strNombreTabla] VARCHAR(100) NOT NULL,
    [strEstado] VARCHAR(100) NOT NULL,
    CONSTRAINT [PK_tblEstados] PRIMARY KEY ([intpkIdEstado])
);
GO
