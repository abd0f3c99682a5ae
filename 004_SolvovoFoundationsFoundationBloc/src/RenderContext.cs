using System.Collections.Generic;
using Solvovo.Foundations.FoundationBlocks.Screens;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.FoundationBlocks.Security;

namespace Solvovo.Foundations.FoundationBlocks
{
    /// <summary>
    /// Gathers the domain, screens, actions, data contexts, data sources and security settings that
    /// one code generation run reads from.
    /// </summary>
    public class RenderContext
    {
        private string _projectName;
        private Domain _domain;
        private List<Screen> _screens;
        private List<FoundationAction> _actions;
        private BusinessObjectContext _boContext;
        private DatabaseContext _dbContext;
        private List<DataSource> _dataSources;
        private string _basePath;
        private SecurityContext _securityContext;
        private int _tabStop;
        private bool _usesMaster;


        /// <summary>
        /// The constructor body is empty, so no argument is stored; every property stays at its
        /// default (null, zero or false) until it is set.
        /// </summary>
        public RenderContext(string projectname, string basePath, Domain domain, List<Screen> screens, List<FoundationAction> actions, BusinessObjectContext boContext, DatabaseContext dbContext, List<DataSource> dataSources, SecurityContext securityContext)
        {           
        }

        public Domain Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }

        public List<Screen> Screens
        {
            get { return _screens; }
            set { _screens = value; }
        }

        public List<FoundationAction> Actions
        {
            get { return _actions; }
            set { _actions = value; }
        }

        public BusinessObjectContext BusinessObjectContext
        {
            get { return _boContext; }
            set { _boContext = value; }
        }

        public DatabaseContext DatabaseContext
        {
            get { return _dbContext; }
            set { _dbContext = value; }
        }

        public List<DataSource> DataSources
        {
            get { return _dataSources; }
            set { _dataSources = value; }
        }

        public string ProjectName
        {
            get { return _projectName; }
            set { _projectName = value; }
        }

        public string BasePath
        {
            get { return _basePath; }
            set { _basePath = value; }
        }

        public SecurityContext SecurityContext
        {
            get { return _securityContext; }
            set { _securityContext = value; }
        }

        /// <summary>
        /// Plain integer with no range check; zero is its value until set.
        /// </summary>
        public int TabStop
        {
            get { return _tabStop; }
            set { _tabStop = value; }
        }
        /// <summary>
        /// Read-only and recomputed from SetUsesMaster on every read; the _usesMaster field is
        /// never read or written here.
        /// </summary>
        public bool UsesMaster
        {
            get
            {
                return SetUsesMaster();
            }
        }

        /// <summary>
        /// Takes no input and returns false, so UsesMaster is false whatever Screens holds.
        /// </summary>
        private bool SetUsesMaster()
        {
            return false;
        }
    }
}
