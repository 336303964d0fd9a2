/*
 * Row that links an int key, a session detail reference and a menu reference with a text
 * description.
 */
namespace NorriVo.Core.Entidades
{
    public class eMenuDetailDiet
    {
        public int PK_menuDetailDietId { get; set; }

        public int FK_feedingSessionDetailId { get; set; }

        public int FK_menuId { get; set; }

        public int cdgimnasio { get; set; }

        public string description { get; set; }
    }
}
