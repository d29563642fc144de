using System;

namespace Expression
{

    /// <summary>
    /// An exception for situations where expression evaluation
    /// produces an error (division by zero etc.)
    /// </summary>
    public class EvaluationException : System.Exception
    {


        /// <summary>
        /// Creates an EvaluationException without message or cause.
        /// </summary>
        public EvaluationException()
          : base()
        {
        }


        /// <summary>
        /// Creates an EvaluationException with a given message.
        /// </summary>
        /// <param name="message">Error message</param>
        public EvaluationException(String message)
          : base(message)
        {
        }


        /// <summary>
        /// Creates an EvaluationException with a cause exception.
        /// </summary>
        /// <param name="cause">Exception</param>
        public EvaluationException(Exception cause)
          : base(cause.Message, cause)
        {
        }


        /// <summary>
        /// Creates an EvaluationException with both message and a cause.
        /// </summary>
        /// <param name="message">Error message</param>
        /// <param name="cause">Exception</param>
        public EvaluationException(String message, Exception cause)
          : base(message, cause)
        {
        }

    }

}
