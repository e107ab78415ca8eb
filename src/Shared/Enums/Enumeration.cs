/*
 * Base for id-and-name lookup types; the values are set only through derived constructors.
 */
namespace LANBERO.Shared.Enums
{
    public abstract class Enumeration
    {
        protected Enumeration(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; private set; }
        public string Name { get; private set; }
    }
}
