using System.Linq;
using System.Reflection;
using System.Web.Services;
using Xunit;

namespace NorriVo.Tests.Barrido
{
    /// <summary>The pages' web methods as the host serves them.</summary>
    public class MetodosWebTests
    {
        /// <summary>Mono's page-method table is keyed by name: a page with two web methods of one name
        /// answers none of its web methods (the clients' pages once did).</summary>
        [Fact]
        public void EveryPageHasOneWebMethodOfEachName()
        {
            var repetidos = typeof(Solnotra.NorriVo.AppCode.Funciones).Assembly.GetTypes()
                .Where(t => typeof(System.Web.UI.Page).IsAssignableFrom(t))
                .SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                    .Where(m => m.GetCustomAttributes(typeof(WebMethodAttribute), false).Length > 0)
                    .GroupBy(m => m.Name).Where(g => g.Count() > 1).Select(g => t.FullName + "." + g.Key))
                .ToList();
            Assert.Empty(repetidos);
        }
    }
}
