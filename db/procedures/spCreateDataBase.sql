-- dbo.spCreateDataBase: creates the database of a new gym (CompanyBll.createDataBase, run on the administration
-- database with the master credentials, during CompanyBll.saveCompany): @dataBaseName is "SYLATO_" and the gym's code,
-- @ruta the folder of its files (the RutaDB setting and the database name, Admin/Gym.aspx). The caller goes on to load
-- the structure when no row comes back, so it answers none.
CREATE PROCEDURE dbo.spCreateDataBase
    @dataBaseName VARCHAR(128),
    @ruta VARCHAR(500)
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @sql NVARCHAR(MAX);

    SET @sql = N'CREATE DATABASE ' + QUOTENAME(@dataBaseName)
        + N' ON (NAME = ' + QUOTENAME(@dataBaseName) + N', FILENAME = ''' + REPLACE(@ruta + @dataBaseName + '.mdf', '''', '''''') + N''')'
        + N' LOG ON (NAME = ' + QUOTENAME(@dataBaseName + '_log') + N', FILENAME = ''' + REPLACE(@ruta + @dataBaseName + '_log.ldf', '''', '''''') + N''')';
    EXEC sp_executesql @sql;
END
GO
