/*
 * Checks the commercial module's programmed activities. One test builds a DataTable shaped like
 * gim_ModComProgramActividad and saves two clients' rows in a single InsertTable call. The other
 * checks that ApplyFilter finds a client by birth day and month. A random objective text tells
 * this run's rows apart from earlier ones.
 */
using System;
using System.Data;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using NorriVo.Tests.Tableros;
using Xunit;

namespace NorriVo.Tests.Administracion
{
    /// <summary>The commercial module's programmed activities, saved for many clients at once as its pages send them.</summary>
    public class ComercialTests
    {
        [Fact]
        public void ActivitiesProgrammedForSeveralClientsAreSavedInOneCall()
        {
            // The table the pages build: gim_ModComProgramActividad's properties in their order, but its key and links.
            var tabla = new DataTable();
            // The columns come from reflection. The two navigation properties and the IntID key
            // are skipped, and nullable types are unwrapped, because a DataColumn cannot take a
            // Nullable<T> type.
            foreach (var p in typeof(gim_ModComProgramActividad).GetProperties().Where(p => p.Name != "tbl_MvtoActividad" && p.Name != "gim_ModCom_campana" && p.Name != "IntID"))
                tabla.Columns.Add(new DataColumn(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType));
            // Eight hex characters of a new Guid make the objective unique to this run, and it is
            // the key the rows are read back by.
            string objetivo = "Renovar " + Guid.NewGuid().ToString("N").Substring(0, 8);
            foreach (string cliente in new[] { "111", "222" })
            {
                DataRow fila = tabla.NewRow();
                fila["cdgimnasio"] = 1; fila["cli_identifi"] = cliente; fila["dtmfechaCreacion"] = DateTime.Now; fila["intprioridad"] = 1; fila["inttipoActividad"] = 1;
                fila["strObjetivo"] = objetivo; fila["dtmfechaComprom"] = DateTime.Today.AddDays(3); fila["inttiempoActividad"] = 15; fila["emp_identifi"] = "1000000001";
                fila["estado"] = 1; fila["bitrenueva"] = false; fila["bitAutomatico"] = false; fila["intSucursal"] = 1; fila["strNombreActividad"] = "Llamada";
                tabla.Rows.Add(fila);
            }
            Assert.True(new ModComProgramActividadBll(1).InsertTable(tabla));
            // The rows are read back by objective and ordered by client, so the expected list has
            // "111" before "222".
            using (var db = new AbstractEntityDataContext(1))
                Assert.Equal(new[] { "111|Llamada|1000000001", "222|Llamada|1000000001" },
                    db.gim_ModComProgramActividad.Where(a => a.strObjetivo == objetivo).OrderBy(a => a.cli_identifi).ToList().Select(a => a.cli_identifi + "|" + a.strNombreActividad + "|" + a.emp_identifi));
        }

        [Fact]
        public void TheClientsFilterFindsAClientByBirthDayAndMonth()
        {
            string cliente = Datos.Cliente(Datos.Sucursal(), new DateTime(2020, 5, 15));   // born 1 May 1990
            // The filter asks for active clients whose birth day is 1 and month is 5. Contains
            // passes as long as the new client is among the matches.
            var filtro = new eFiltroModComProgramActividad { estado_cliente = true, fechanacimientodia = 1, fechanacimientomes = 5 };
            Assert.Contains(cliente, new ModComProgramActividadBll(1).ApplyFilter(filtro, 1).Select(c => c.cli_identifi).ToList());
        }
    }
}
