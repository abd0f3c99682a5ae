/*
 * Bundles what rendering a project needs: its name and base path, the domain, screens, actions,
 * business object and database contexts, data sources and security context. The constructor stores
 * each argument as given, without checks or copies, so the lists stay shared with the caller and
 * later changes to them show here. Each one can be replaced through its property. TabStop is a
 * plain counter that callers read and set as they go. UsesMaster is not stored but worked out from
 * the screens on each read.
 */
using System.Collections.Generic;
using Solvovo.Foundations.FoundationBlocks.Screens;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.FoundationBlocks.Security;

namespace Solvovo.Foundations.FoundationBlocks
{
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
        /// <summary>
        /// Not set by the constructor, so it starts at 0; only the TabStop setter changes it.
        /// </summary>
        private int _tabStop;
        /// <summary>
        /// Written only by SetUsesMaster and holds its last result; nothing else reads it.
        /// </summary>
        private bool _usesMaster;


        /// <summary>
        /// Stores every argument; TabStop starts at zero.
        /// </summary>
        public RenderContext(string projectname, string basePath, Domain domain, List<Screen> screens, List<FoundationAction> actions, BusinessObjectContext boContext, DatabaseContext dbContext, List<DataSource> dataSources, SecurityContext securityContext)
        {           
            _projectName = projectname;
            _basePath = basePath;
            _domain = domain;
            _screens = screens;
            _actions = actions;
            _boContext = boContext;
            _dbContext = dbContext;
            _dataSources = dataSources;
            _securityContext = securityContext;
        }

        public Domain Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }

        /// <summary>
        /// Replacing or editing this list changes what UsesMaster reports on its next read.
        /// </summary>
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

        public int TabStop
        {
            get { return _tabStop; }
            set { _tabStop = value; }
        }
        /// <summary>
        /// Read-only and recomputed from SetUsesMaster on every read.
        /// </summary>
        public bool UsesMaster
        {
            get
            {
                return SetUsesMaster();
            }
        }

        /// <summary>
        /// True when one of the Screens is the master screen (the result is kept in _usesMaster).
        /// </summary>
        private bool SetUsesMaster()
        {
            // Reset first so that a list which has lost its master screen gives false; a null list
            // also gives false.
            _usesMaster = false;
            if (_screens != null)
                foreach (Screen screen in _screens)
                    if (screen.IsMaster)
                        _usesMaster = true;
            // For example, three screens with only the second marked IsMaster give true, and an
            // empty list gives false.
            return _usesMaster;
        }
    }
}
