using System;

namespace Expression
{

    /// <summary>
    /// Error for situations where expression is malformed and
    /// parsing is unsuccessful.
    /// </summary>
    public class ParseError : System.Exception
    {


        /// <summary>
        /// Creates a ParseError without message or cause.
        /// </summary>
        public ParseError()
          : base()
        {
        }


        /// <summary>
        /// Creates a ParseError with a given message.
        /// </summary>
        public ParseError(String message)
          : base(message)
        {
        }


        /// <summary>
        /// Creates a ParseError with a cause exception.
        /// </summary>
        public ParseError(Exception cause)
          : base(cause.Message, cause)
        {
        }


        /// <summary>
        /// Creates a ParseError with a cause exception and a message.
        /// </summary>
        public ParseError(String message, Exception cause)
          : base(message, cause)
        {
        }

    }

}
