/*
 * Kinds of relation between Things; ManyToOne is marked Browsable(false).
 */
using System.ComponentModel;

namespace Solvovo.Foundations.FoundationBlocks
{
    public enum RelationType
    {
        None,
        OneToOne,
        OneToMany,
        [Browsable(false)]
        ManyToOne,
        ManyToMany
    }
}
