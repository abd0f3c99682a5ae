/*
 * Holds a ribbon tab's name, fixed at construction, and the two ways a chunk can be laid out.
 */
namespace Solvovo.Foundations.Infrastructure.Interface
{
    public class RibbonTab
    {
        private string _name;

        public RibbonTab(string name)
        {
            _name = name;
        }

        public string Name
        {
            get { return _name; }
        }
    }

    public enum ChunkLayoutStyle
    {
        Horizontal,
        Vertical
    }
}
