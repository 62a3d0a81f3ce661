namespace UFIDA.SolroVan.UserControls
{
    /// <summary>
    /// A grid row that is known by its name (a patch, an account).
    /// </summary>
    public class NamedData : CheckedItem
    {
        public NamedData(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// A subscription row: its subject (Key) and subid (Value).
    /// </summary>
    public class SubItem : CheckedItem
    {
        public SubItem(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; set; }

        public string Value { get; set; }

        public override string ToString()
        {
            return Key;
        }
    }
}
