/*
 * Looks up one Application row by its Id in the database named by the strConexionSYLATOAdmin
 * connection string, and returns null when none matches. The query runs synchronously inside the
 * returned task.
 */
using NorriVo.Core.DAL;
using System;
using System.Linq;
using System.Threading.Tasks;


namespace NorriVo.Core.BLL
{
  public  class ApplicationBll
    {
      public async Task<Application> Get(String applicationId)
      {
          using (AbstractEntityDataContext db = new AbstractEntityDataContext())
          {

              db.Connection.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
              var eApp = db.Application.Where(x => x.Id == applicationId).FirstOrDefault();
              return eApp;
          }
      }
    }
}
