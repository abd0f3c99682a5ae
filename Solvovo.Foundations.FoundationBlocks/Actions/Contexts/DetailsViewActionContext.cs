/*
 * Describes a details form for one Thing: its mode, how its buttons are drawn, whether events are
 * created, and a label for each button action. The constructor takes only the Thing, so callers
 * set Mode and ButtonType afterwards and fill Buttons.
 */
using System.Collections.Generic;
using Solvovo.Foundations.FoundationBlocks;

namespace Solvovo.Foundations.Actions.Contexts
{
    public enum DetailsViewMode
    {
        Update,
        Insert,
        ReadOnly,
        Radio
    }

    public enum DetailsViewButtonType
    {
        Text,
        Button,
        Link
    }

    public enum DetailsViewButtonAction
    {
        Insert,
        Edit,
        Delete,
        Save,
        Cancel,
        SpecialRadioButton
    }

    /// <summary>
    /// A details (edit) form for one Thing, with its buttons.
    /// </summary>
    public class DetailsViewActionContext
    {
        /// <summary>
        /// Created once and never replaced, so callers can only add to it through Buttons; each
        /// action holds at most one string.
        /// </summary>
        private readonly Dictionary<DetailsViewButtonAction, string> _buttons = new Dictionary<DetailsViewButtonAction, string>();

        public DetailsViewActionContext(Thing thing)
        {
            Thing = thing;
        }

        public Thing Thing { get; set; }
        /// <summary>
        /// The constructor does not set it, so it starts as Update, the enum's first value.
        /// </summary>
        public DetailsViewMode Mode { get; set; }
        public DetailsViewButtonType ButtonType { get; set; }
        public bool CreateEvents { get; set; }

        public Dictionary<DetailsViewButtonAction, string> Buttons
        {
            get { return _buttons; }
        }
    }
}
