using System;
using System.Data.SqlClient;
using NorriVo.Core.BLL;
using Xunit;

namespace NorriVo.Tests.Integraciones
{
    /// <summary>The database of a new company (gym) that the platform administrator creates (CompanyBll), on the data host.</summary>
    public class EmpresaNuevaTests
    {
        [Fact]
        public void NewGymsDatabaseIsCreatedOnceAndOpens()
        {
            var bll = new CompanyBll();
            int gym = new Random().Next(100000, 999999);
            string nombre = "SYLATO_" + gym;
            Assert.Equal(0, bll.createDataBase(gym, nombre, "/tmp/norrivo/db/" + nombre + "/"));
            using (var conexion = new SqlConnection(bll.getConnectionStringToCreateDataBase(nombre)))
            {
                conexion.Open();
                Assert.Equal(nombre, conexion.Database);
            }
            Assert.Contains("already exists", Assert.Throws<SqlException>(() => bll.createDataBase(gym, nombre, "/tmp/norrivo/db/" + nombre + "/")).Message);
        }
    }
}
