namespace SyriLio.Droid
{
    /// <summary>
    /// A resource id with a text, e.g. a menu item and its label.
    /// </summary>
    public class IdStringPair
    {
        public IdStringPair(int id, string str)
        {
            Id = id;
            String = str;
        }

        public int Id { get; }

        public string String { get; }
    }
}
