using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using System.Net.Mail;
using System.Web;
using System.Web.Services;
using MercadoPago.DataStructures.Preference;
using MercadoPago.Resources;
using Newtonsoft.Json.Converters;
using System.Linq.Expressions;
using Newtonsoft.Json;
using System.Data.Linq;
using System.Data.SqlClient;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Facturacion : System.Web.UI.Page
    {
    }
}
