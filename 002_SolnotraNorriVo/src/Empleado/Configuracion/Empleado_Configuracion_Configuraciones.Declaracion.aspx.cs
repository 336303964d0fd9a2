using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Net.Http;
using System.Security.Cryptography;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

using Suprema;

using NorriVo.Core;

using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.IO.Compression;
using Newtonsoft.Json;
using NorriVo.Core.Session;

using Openpay.Entities.Request;
using DAL = NorriVo.Core.DAL;

namespace Solnotra.NorriVo.Empleado.Configuracion
{
    public partial class Empleado_Configuracion_Configuraciones : System.Web.UI.Page
    {
    }
}
