-- dbo.tblPlanes: the plans the central platform sells (catalogue). A company's plan is a row of
-- tblDetallePlanes pointing here; UspTransaccionestblEmpresas returns strNombre as strNombre_P.
-- No rows.
CREATE TABLE [dbo].[tblPlanes] (
    [intpkIdPlan] INT IDENTITY(1,1) NOT NULL,
    [intfkIdAplicacion] INT NULL,
    [strNombre] NVARCHAR(200) NOT NULL,
    [strDescripcion] NVARCHAR(500) NULL,
    [intfkEstado] INT NULL,
    CONSTRAINT [PK_tblPlanes] PRIMARY KEY ([intpkIdPlan])
);
GO
