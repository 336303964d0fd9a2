/*
 * Saves a version through VersionBll and finds it again by its random number. It then saves a
 * novelty tied to that version through NoveltyByVersionBll and reads the novelty back. The version
 * must be saved and read first, because the novelty needs the stored version's id.
 */
using System;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using Xunit;

namespace NorriVo.Tests.Core
{
    /// <summary>The platform administrator's versions and their novelties, through VersionBll and NoveltyByVersionBll on the data host.</summary>
    public class AdministracionTests
    {
        [Fact]
        public void VersionAndItsNoveltyAreSavedAndListed()
        {
            // A random minor number keeps both the version and the novelty title unique, so each
            // Single lookup finds one row.
            string numero = "9." + new Random().Next(1, 99999);
            Assert.True(new VersionBll().Insert(new eVersion { strVersion = numero, bitState = true, creationDate = DateTime.Now, creationUser = "admin" }));
            eVersion version = new VersionBll().GetVersions().Single(v => v.strVersion == numero);

            Assert.True(new NoveltyByVersionBll().Insert(new eNoveltyByVersion { versionId = version.id, noveltyType = "Mejora", title = "Novedad " + numero,
                noveltyDescription = "Filtros en la lista de gimnasios", bitState = true, intOrder = 1, creationDate = DateTime.Now, creationUser = "admin" }));
            eNoveltyByVersion novedad = new NoveltyByVersionBll().GetNovelties().Single(n => n.title == "Novedad " + numero);
            Assert.Equal(version.id, novedad.versionId);
            Assert.Equal("Filtros en la lista de gimnasios", novedad.noveltyDescription);
        }
    }
}
