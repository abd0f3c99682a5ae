/*
 * Holds the project's authentication mode and its roles and users, as passed to RenderContext. The
 * constructor keeps the lists it is given and replaces only null ones with empty lists; the
 * setters can still store null.
 */
using System.Collections.Generic;

namespace Solvovo.Foundations.FoundationBlocks.Security
{
    public class SecurityContext
    {
        /// <summary>
        /// None is 0, so an unset mode reads as None.
        /// </summary>
        public enum AuthenticationMode
        {
            None,
            Forms,
            Passport,
            Windows
        }

        private AuthenticationMode _authMode;
        private List<Role> _roles;
        private List<User> _users;

        /// <summary>
        /// Null lists become empty ones.
        /// </summary>
        public SecurityContext(AuthenticationMode authMode, List<User> users, List<Role> roles)
        {
            _authMode = authMode;
            // An empty list lets callers loop over the users without a null check.
            _users = users ?? new List<User>();
            _roles = roles ?? new List<Role>();
        }

        public AuthenticationMode AuthMode
        {
            get { return _authMode; }
            set { _authMode = value; }
        }

        public List<Role> Roles
        {
            get { return _roles; }
            set { _roles = value; }
        }

        public List<User> Users
        {
            get { return _users; }
            set { _users = value; }
        }
    }
}
