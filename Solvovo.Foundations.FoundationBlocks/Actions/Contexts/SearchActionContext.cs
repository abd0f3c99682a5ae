/*
 * Holds the settings of a search action: a field selection for the search inputs and one for the
 * result grid, each wrapped in SelectableFieldsActionContext, plus the domain, an optional details
 * view, a link scalar and a list of applied method decorators.
 */
using System.Collections.Generic;
using Solvovo.Foundations.FoundationBlocks;

namespace Solvovo.Foundations.Actions.Contexts
{
    /// <summary>
    /// A selection of fields, for the search or the results of a search.
    /// </summary>
    public class SelectableFieldsActionContext
    {
        public SelectableFieldsActionContext(SelectedFields selectedFields)
        {
            SelectedFields = selectedFields;
        }

        public SelectedFields SelectedFields { get; set; }
    }

    /// <summary>
    /// Search fields, a result grid and an optional details view.
    /// </summary>
    public class SearchActionContext
    {
        private readonly List<IMethodDecorator> _appliedMethods = new List<IMethodDecorator>();

        /// <summary>
        /// Only the domain and the two selections are set here; HasDetailsView starts false, and
        /// DetailsViewContext and LinkScalar start null until assigned.
        /// </summary>
        public SearchActionContext(Domain domain, SelectableFieldsActionContext searchContext, SelectableFieldsActionContext resultsContext)
        {
            Domain = domain;
            SearchContext = searchContext;
            ResultsContext = resultsContext;
        }

        public Domain Domain { get; set; }
        public SelectableFieldsActionContext SearchContext { get; set; }
        public SelectableFieldsActionContext ResultsContext { get; set; }
        public bool HasDetailsView { get; set; }
        public DetailsViewActionContext DetailsViewContext { get; set; }
        public Scalar LinkScalar { get; set; }

        /// <summary>
        /// There is no setter, so callers add to the one list created with the object rather than
        /// replacing it.
        /// </summary>
        public List<IMethodDecorator> AppliedMethods
        {
            get { return _appliedMethods; }
        }
    }
}
