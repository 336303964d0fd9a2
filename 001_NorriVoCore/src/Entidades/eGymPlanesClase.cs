namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// Plan option row with IdPlan, Description, Type, an int Valid, a double Value and an
    /// isSelected flag.
    /// </summary>
    public class eGymPlanesClase
    {
        public int IdPlan { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public int Valid { get; set; }
        public double Value { get; set; }
        public bool isSelected { get; set; }
    }
}
