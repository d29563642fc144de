using System;

namespace Expression
{

    /// <summary>
    /// A math function node. Takes one other node (left child).
    /// </summary>
    public class FunctionNode : ExpressionNode, System.ICloneable
    {

        /// <summary>
        /// Functions that are recognized by default.
        /// </summary>
        public static readonly string[] FUNCTIONS = { "-", "sin", "cos", "tan", "asin",
      "acos", "atan", "sinh", "cosh", "tanh", "asinh", "acosh", "atanh", "ln", "log",
      "abs", "rand", "sqrt", "erf", "erfc", "gamma", "exp", "cot", "log2", "round",
      "floor", "ceil", "pow"};


        /// <summary>
        /// Child node
        /// </summary>
        protected ExpressionNode child;


        /// <summary>
        /// The index of the function represented by this node.
        /// </summary>
        protected int function;

        protected ExpressionNode[] children = null;
        /// <summary>
        /// Constructs a new node with a given child and a function.
        /// </summary>
        /// <param name="child">Child node</param>
        /// <param name="function">Function flag</param>
        public FunctionNode(ExpressionNode child, int function)
        {
            this.child = child;
            this.function = function;
            this.children = new ExpressionNode[] { child };
        }


        /// <summary>
        /// Constructs a new node with a given child and a function.
        /// If the function name is not found in the recognized functions,
        /// an exception is thrown.
        /// </summary>
        /// <param name="child">Child node</param>
        /// <param name="function">Function name</param>
        public FunctionNode(ExpressionNode child, String function)
        {
            this.child = child;
            this.function = -1;
            this.children = new ExpressionNode[] { child };

            for (int i = 0; i < FUNCTIONS.Length; ++i)
            {
                if (FUNCTIONS[i].Equals(function))
                {
                    this.function = i;
                    break;
                }
            }

            if (this.function < 0)
            {
                throw new ArgumentException("Unrecognized function");
            }
        }


        /// <summary>
        /// Returns the amount of child nodes (including this one).
        /// </summary>
        /// <returns>Size of the subtree</returns>
        public int Count()
        {
            // One for us
            return 1 + child.Count();
        }


        /// <summary>
        /// The depth of the subtree in terms of hops from the root node of the subtree
        /// (including this one).
        /// </summary>
        /// <returns>The subtree depth</returns>
        public int GetDepth()
        {
            // One (for us) + depth of child
            return 1 + child.GetDepth();
        }


        /// <summary>
        /// Returns the detailed expression type as a string.
        /// In case of a FunctionNode, returns the name of the function performed.
        /// </summary>
        /// <returns>Expression subtype</returns>
        public string GetSubtype()
        {
            return FUNCTIONS[this.function];
        }


        /// <summary>
        /// Gets the node type as an integer flag. Always returns FUNCTION_NODE.
        /// </summary>
        /// <returns>Integer flag</returns>
        public int GetType()
        {
            return Parser.FUNCTION_NODE;
        }


        /// <summary>
        /// Returns the value of this expression as a double.
        /// </summary>
        /// <returns>Value of the expression</returns>
        public double GetValue()
        {
            switch (this.function)
            {
                case 0: return -this.child.GetValue();
                case 1: return System.Math.Sin(this.child.GetValue());
                case 2: return System.Math.Cos(this.child.GetValue());
                case 3: return System.Math.Tan(this.child.GetValue());
                case 4: return System.Math.Asin(this.child.GetValue());
                case 5: return System.Math.Acos(this.child.GetValue());
                case 6: return System.Math.Atan(this.child.GetValue());
                case 7: return Sfun.sinh(this.child.GetValue());
                case 8: return Sfun.cosh(this.child.GetValue());
                case 9: return Sfun.tanh(this.child.GetValue());
                case 10: return Sfun.asinh(this.child.GetValue());
                case 11: return Sfun.acosh(this.child.GetValue());
                case 12: return Sfun.atanh(this.child.GetValue());
                case 13: return System.Math.Log(this.child.GetValue());
                case 14: return System.Math.Log(this.child.GetValue()) * 0.4342944819032518;
                case 15: return System.Math.Abs(this.child.GetValue());
                case 16: return new System.Random().NextDouble() * this.child.GetValue();
                case 17:
                    double parameter = child.GetValue();
                    double result = System.Math.Sqrt(parameter);
                    return result;
                case 18: return Sfun.erf(this.child.GetValue());
                case 19: return Sfun.erfc(this.child.GetValue());
                case 20: return Sfun.gamma(this.child.GetValue());
                case 21: return System.Math.Exp(this.child.GetValue());
                case 22: return Sfun.cot(this.child.GetValue());
                case 23: return System.Math.Log(this.child.GetValue()) * 1.4426950408889634;
                case 24: return System.Math.Round(this.child.GetValue());
                case 25: return System.Math.Floor(this.child.GetValue());
                case 26: return System.Math.Ceiling(this.child.GetValue());
            }

            return 0;
        }


        /// <summary>
        /// Passes the variable setting call to the child node.
        /// If child is a variable node and the name matches the variable
        /// node's name, the variable is set to a given value.
        /// </summary>
        /// <param name="name">Variable name</param>
        /// <param name="value">Variable value</param>
        public void SetVariable(string name, double value)
        {
            this.child.SetVariable(name, value);
        }


        /// <summary>
        /// Returns the children as an array of ExpressionNodes.
        /// Always returns an array with one node (the child) inside.
        /// </summary>
        /// <returns>The array with one node</returns>
        public ExpressionNode[] GetChildrenNodes()
        {
            return this.children;
        }


        /// <summary>
        /// Returns a deep copy of the subtree.
        /// </summary>
        /// <returns>A deep copy</returns>
        public object Clone()
        {
            ExpressionNode newChild = ((ExpressionNode)child.Clone());
            return new FunctionNode(newChild, this.function);
        }


        /// <summary>
        /// String representation of the expression.
        /// </summary>
        /// <returns>Expression string</returns>
        public override string ToString()
        {
            // Simple nodes that need no brackets
            if (function != 0)
            {
                return GetSubtype() + "(" + child.ToString() + ")";
            }
            else
            {
                // Display "- (x)" as "-x" where no brackets are needed
                if (child.GetType() == Parser.VARIABLE_NODE
                      || child.GetType() == Parser.CONSTANT_NODE
                      || (child.GetType() == Parser.FUNCTION_NODE
                      && !child.GetSubtype().Equals(FUNCTIONS[0])))
                {
                    return FUNCTIONS[0] + child.ToString();
                }
                else
                {
                    return FUNCTIONS[0] + "(" + child.ToString() + ")";
                }
            }

        }
    }

}
