using System;

namespace Expression
{

    /// <summary>
    /// A constant value.
    /// </summary>
    public class ConstantNode : ExpressionNode, System.ICloneable
    {


        /// <summary>
        /// Constants that are recognized by default.
        /// </summary>
        public static readonly string[] CONSTANTS = { "pi", "e" };

        /// <summary>
        /// Values of the recognized constants.
        /// </summary>
        public static readonly double[] VALUES = { System.Math.PI, System.Math.E };

        /// <summary>
        /// The value of this node.
        /// </summary>
        protected double constant;

        /// <summary>
        /// Name of this constant
        /// </summary>
        protected string name;

        /// <summary>
        /// Empty array for storing children
        /// </summary>
        protected ExpressionNode[] children = new ExpressionNode[0];


        /// <summary>
        /// Constructs a new constant node with a given value.
        /// </summary>
        /// <param name="constant">Node value</param>
        public ConstantNode(double constant)
        {
            this.constant = constant;
            name = null;
        }


        /// <summary>
        /// Constructs a new constant node with a predefined constant.
        /// The constant must have a value that is defined in CONSTANTS array,
        /// otherwise an exception is thrown.
        /// </summary>
        /// <param name="name">Constant name</param>
        public ConstantNode(string name)
        {
            this.name = name;

            for (int i = 0; i < CONSTANTS.Length; ++i)
            {
                if (CONSTANTS[i].Equals(name))
                {
                    this.constant = VALUES[i];
                    return;
                }
            }

            throw new ArgumentException("Unrecognized constant");
        }


        /// <summary>
        /// Constructs a new constant node with a predefined constant.
        /// This is faster than constructing using the constant name.
        /// If the position is invalid, undefined behavior ensues.
        /// </summary>
        /// <param name="pos">Constant's position in the constants array</param>
        public ConstantNode(int pos)
        {
            this.name = CONSTANTS[pos];
            this.constant = VALUES[pos];
        }


        /// <summary>
        /// Returns the amount of child nodes (including this one).
        /// </summary>
        /// <returns>Size of the subtree</returns>
        public int Count()
        {
            // Just us!
            return 1;
        }


        /// <summary>
        /// The depth of the subtree in terms of hops from the root node of the subtree
        /// (including this one).
        /// </summary>
        /// <returns>The subtree depth</returns>
        public int GetDepth()
        {
            // Constants are childless
            return 1;
        }


        /// <summary>
        /// Returns the detailed expression type as a string.
        /// In case of a constant, returns the constant value.
        /// </summary>
        /// <returns>Expression subtype</returns>
        public string GetSubtype()
        {
            // If the double is actually integers, display indeed as an integer
            if (System.Math.Floor(constant) == constant)
            {
                return System.Math.Round(constant).ToString();
            }

            return constant.ToString();
        }


        /// <summary>
        /// Gets the node type as an integer flag. Always returns CONSTANT_NODE.
        /// </summary>
        /// <returns>Integer flag</returns>
        public int GetType()
        {
            return Parser.CONSTANT_NODE;
        }


        /// <summary>
        /// Returns the value of this expression as a double.
        /// </summary>
        /// <returns>Value of the expression</returns>
        public double GetValue()
        {
            return constant;
        }


        /// <summary>
        /// Empty implementation, because constants do not hold variables.
        /// </summary>
        /// <param name="name">Empty</param>
        /// <param name="value">Empty</param>
        public void SetVariable(string name, double value)
        {
            // No variables in this class
        }


        /// <summary>
        /// Returns the children as an array of ExpressionNodes.
        /// Always returns an empty array.
        /// </summary>
        /// <returns>Empty array</returns>
        public ExpressionNode[] GetChildrenNodes()
        {
            return children;
        }


        /// <summary>
        /// Returns a deep copy of the subtree.
        /// </summary>
        /// <returns>A deep copy</returns>
        public object Clone()
        {
            return new ConstantNode(constant);
        }


        /// <summary>
        /// String representation of the expression.
        /// </summary>
        /// <returns>Expression string</returns>
        public override string ToString()
        {
            if (name == null)
            {
                return GetSubtype();
            }
            else
            {
                return name;
            }
        }

    }

}
