using System;

namespace Expression
{

    /// <summary>
    /// A node of the parse tree: a constant, a variable, an operator or a function.
    /// </summary>
    public interface ExpressionNode : System.ICloneable
    {

        /// <summary>
        /// Returns the amount of nodes in the subtree (including this one).
        /// </summary>
        int Count();


        /// <summary>
        /// The depth of the subtree (including this one).
        /// </summary>
        int GetDepth();


        /// <summary>
        /// Returns the detailed expression type as a string.
        /// </summary>
        string GetSubtype();


        /// <summary>
        /// Gets the node type as an integer flag (Parser.CONSTANT_NODE etc.)
        /// </summary>
        int GetType();


        /// <summary>
        /// Returns the value of this expression as a double.
        /// </summary>
        double GetValue();


        /// <summary>
        /// Sets the value of the variables of a given name in the subtree.
        /// </summary>
        void SetVariable(string name, double value);


        /// <summary>
        /// String representation of the expression.
        /// </summary>
        string ToString();

    }

}
