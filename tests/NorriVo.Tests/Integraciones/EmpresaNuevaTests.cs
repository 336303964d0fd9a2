using System;
using System.Data.SqlClient;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Xunit;

namespace NorriVo.Tests.Integraciones
{
    /// <summary>The database of a new company (gym) that the platform administrator creates (CompanyBll), on the data host.</summary>
    [Collection("Paginas")]
    public class EmpresaNuevaTests
    {
        [Fact]
        public void AdministratorCreatesACompanyWhoseDatabaseHasTheGymsStructureAndBaseData()
        {
            int gym = new Random().Next(100000, 999999);
            // the company of the central platform that the new gym is (no page creates companies), under the gym's code
            using (var admin = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ConnectionString))
            {
                admin.Open();
                var cmd = new SqlCommand("SET IDENTITY_INSERT dbo.tblEmpresas ON; INSERT INTO dbo.tblEmpresas (intpkIdEmpresa, strNombre, strNit) VALUES (@id, 'Gimnasio ' + CAST(@id AS VARCHAR(10)), '800' + CAST(@id AS VARCHAR(10))); SET IDENTITY_INSERT dbo.tblEmpresas OFF;", admin);
                cmd.Parameters.AddWithValue("@id", gym);
                cmd.ExecuteNonQuery();
            }
            // the administrator's gym page (Admin/Gym.aspx, its createGym web method)
            Pagina.Entrar("/Admin/Gym.aspx", "Admin", new ObjSession { IdentificacionUsuario = "1000000001" });
            Admin_Gym.createGym(new eGenericEntity { cdgimnasio = gym, id = gym });

            Assert.Equal(gym, new CompanyBll().get(gym).companyID);
            var bll = new ConnectionBll();
            using (var conexion = new SqlConnection(bll.decrypt(bll.getConnection(gym))))
            {
                conexion.Open();
                Assert.Equal("SYLATO_" + gym, conexion.Database);
                // base data: the payment methods; structure: a procedure of the gym's database answers there
                Assert.Equal(3, Convert.ToInt32(new SqlCommand("SELECT COUNT(*) FROM dbo.gim_metodos_pago", conexion).ExecuteScalar()));
                var procedimiento = new SqlCommand("spCompany", conexion) { CommandType = System.Data.CommandType.StoredProcedure };
                procedimiento.Parameters.AddWithValue("@companyID", 1);
                Assert.Null(procedimiento.ExecuteScalar());
            }
        }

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
