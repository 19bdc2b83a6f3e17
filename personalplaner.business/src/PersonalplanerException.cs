/*
 * Exception type for this business layer; each constructor only forwards its message and inner
 * exception to the base Exception.
 */
using System;

namespace personalplaner.business
{
    public class PersonalplanerException : Exception
    {
        public PersonalplanerException()
            : base()
        { }

        public PersonalplanerException(string message)
            : base(message)
        { }

        public PersonalplanerException(string message, Exception exception)
            : base(message, exception)
        { }
    }
}
