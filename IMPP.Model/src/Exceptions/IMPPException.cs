/*
 * An exception subtype with only a parameterless constructor, carrying no message or data of its
 * own.
 */
using System;

namespace IMPP.Model.Exceptions
{
    public class IMPPException : Exception
    {
        public IMPPException()
        {
        }
    }
}
