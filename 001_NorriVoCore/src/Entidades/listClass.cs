namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// A class given at a branch: its id, name and picture address.
    /// </summary>
    public class listClass
    {
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public string ClassUrlimagen { get; set; }
    }
}
