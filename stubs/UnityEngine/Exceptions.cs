// Stand-in for Unity's UnassignedReferenceException
using System;

namespace UnityEngine
{
    /// <summary>
    /// Derives from Exception here, while Unity's UnassignedReferenceException derives from
    /// SystemException.
    /// </summary>
    public class UnassignedReferenceException : Exception
    {
        public UnassignedReferenceException()
        {
        }

        public UnassignedReferenceException(string message) : base(message)
        {
        }
    }
}
