/*
 * A role named by a string; Screen matches roles by this name, and ToString returns it.
 */
namespace Solvovo.Foundations.FoundationBlocks.Security
{
    public class Role
    {
        private string _name;

        public Role(string name)
        {
            _name = name;
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Gives the name wherever the role is turned into text.
        /// </summary>
        public override string ToString()
        {
            return _name; 
        }
    }
}
