using System.Collections.Generic;

namespace Solvovo.Foundations.FoundationBlocks.Security
{
    /// <summary>
    /// A named user and the roles granted to it.
    /// </summary>
    public class User
    {
        private string _name;
        private List<Role> _roles;

        /// <summary>
        /// Roles has no setter: the user's roles are the given list (an empty one when null).
        /// </summary>
        public User(string name, List<Role> roles)
        {
            _name = name;
            _roles = roles ?? new List<Role>();
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public List<Role> Roles
        {
            get { return _roles; }
        }

        public override string ToString()
        {
            return _name; 
        }
    }
}
