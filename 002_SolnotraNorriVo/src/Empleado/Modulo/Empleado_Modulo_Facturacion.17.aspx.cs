using Solnotra.NorriVo.Funciones;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using BarCodeGenerator;
using NorriVo.Core.Entidades;
using System.Net.Mail;
using System.Web;
using Solnotra.NorriVo.Reportes;
using System.Web.Services;
using NorriVo.Core.Enum;
using MercadoPago.DataStructures.Preference;
using MercadoPago.Resources;
using Newtonsoft.Json.Converters;
using NorriVo.Core.Extensions;
using System.Linq.Expressions;
using NorriVo.Core.Repositorys.Model;
using NorriVo.Core.Repository;
using NorriVo.Core.Repositorys;
using Newtonsoft.Json;
using System.Data.Linq;
using System.Data.SqlClient;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Facturacion : System.Web.UI.Page
    {
    }
}
