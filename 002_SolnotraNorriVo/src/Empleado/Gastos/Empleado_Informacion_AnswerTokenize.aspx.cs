/*
 * Declares Empleado_Informacion_AnswerTokenize in the Gastos namespace, a class with no members.
 */
using System.Web;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;

using NorriVo.Core.Entidades;
using Newtonsoft.Json;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.Empleado.Gastos
{
     public class Empleado_Informacion_AnswerTokenize
    {

    }
}
