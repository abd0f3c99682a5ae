/*
 * Signature of a handler that is passed one Exception and returns nothing.
 */
using System;

namespace Solvovo.Foundations.DataInterrogator
{
    public delegate void ExceptionInfoEventHandler(Exception exception);
}
