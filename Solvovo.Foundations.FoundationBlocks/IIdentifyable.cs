/*
 * Objects with a settable Guid id; Thing and Scalar implement it.
 */
using System;

namespace Solvovo.Foundations.FoundationBlocks
{
    public interface IIdentifyable
    {
        Guid Id { get; set; }
    }
}
