/*
 * Reply that pairs a userType string and a versionId with a boolean response.
 */
namespace NorriVo.Core.Entidades
{
        public class responseVersionByUser
        {
           public string userType { get; set; }
           public bool response { get; set; }
            public int versionId { get; set;}
           
        }
    
}
