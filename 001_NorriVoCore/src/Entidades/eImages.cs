/*
 * Holds one image with its id, name, URL and a flag marking it as the main one.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eImages
    {
        public int imageId { get; set; }
        public string imageName { get; set; }
        public string imageUrl { get; set; }
        public bool main { get; set; }
    }
}
