namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// Item of a drop-down list: the text shown and its numeric value.
    /// </summary>
    public class DropDownInfoEntity
    {
        public int Value { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// Item of a drop-down list: the text shown and its value as text.
    /// </summary>
    public class DropDownInfoEntityString
    {
        public string Value { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// Item of a drop-down list with a second value (e.g. a charge's amount or a code).
    /// </summary>
    public class DropDownInfoEntityString3
    {
        public string Value { get; set; }
        public string Description { get; set; }
        public string Value1 { get; set; }
    }

    /// <summary>
    /// Item of a drop-down list with whether the record is active.
    /// </summary>
    public class DropDownInfoEntityStringWithState
    {
        public string Value { get; set; }
        public string Description { get; set; }
        public bool activo { get; set; }
    }

    /// <summary>
    /// Item of a drop-down list with two more values (e.g. a payment method's provider and its options).
    /// </summary>
    public class DropDownInfoEntityStringValues
    {
        public string Value { get; set; }
        public string Description { get; set; }
        public string Value1 { get; set; }
        public string Value2 { get; set; }
    }
}
