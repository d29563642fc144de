using System;

namespace Expression
{

    /// <summary>
    /// A binary operator node (with two children).
    /// </summary>
    public class OperatorNode : ExpressionNode, System.ICloneable
    {

        /// <summary>
        /// All operations that are recognized by default.
        /// </summary>
        public static readonly char[] OPERATIONS = {'+', '-', '*', '/', '%',
      '<', '>', '^'};


        /// <summary>
        /// Left and right hand side children.
        /// </summary>
        protected ExpressionNode left, right;


        /// <summary>
        /// The operation performed by this node.
        /// </summary>
        protected char operation;

        /// <summary>
        /// Used by SetChildrenNodes
        /// </summary>
        protected ExpressionNode[] children = null;

        /// <summary>
        /// Constructs a new operator node with given children and an operation.
        /// A recognized operation is  chosen by its character identifier.
        /// If an unrecognized operation is given, undefined behavior
        /// ensues.
        /// </summary>
        /// <param name="left">Left hand side child</param>
        /// <param name="right">Right hand side child</param>
        /// <param name="operation">Operation flag</param>
        public OperatorNode(ExpressionNode left, ExpressionNode right, char operation)
        {
            this.operation = operation;
            this.left = left;
            this.right = right;
            // The array holds the references passed in here. Writing into it later does not change
            // left or right, and those two fields are what GetValue, ToString and Clone read.
            this.children = new ExpressionNode[] { left, right};
        }


        /// <summary>
        /// Returns the amount of child nodes (including this one).
        /// </summary>
        /// <returns>Size of the subtree</returns>
        public int Count()
        {
            // One (for us) + lefts and rights
            return 1 + left.Count() + right.Count();
        }


        /// <summary>
        /// The depth of the subtree in terms of hops from the root node of the subtree
        /// (including this one).
        /// </summary>
        /// <returns>The subtree depth</returns>
        public int GetDepth()
        {
            // One (for us) + maximum of lefts and rights
            return 1 + Math.Max(left.GetDepth(), right.GetDepth());
        }


        /// <summary>
        /// Returns the detailed expression type as a string.
        /// In case of a OperatorNode, returns the operation performed.
        /// </summary>
        /// <returns>Expression subtype</returns>
        public string GetSubtype()
        {
            return this.operation.ToString();
        }


        /// <summary>
        /// Gets the node type as an integer flag. Always returns OPERATOR_NODE.
        /// </summary>
        /// <returns>Integer flag</returns>
        public int GetType()
        {
            // This method hides object.GetType(). A call through an object-typed reference returns
            // the System.Type, not this flag.
            return Parser.OPERATOR_NODE;
        }


        /// <summary>
        /// Returns the value of this expression as a double.
        /// </summary>
        /// <returns>Value of the expression</returns>
        public double GetValue()
        {
            // Evaluation uses plain double arithmetic, so dividing by zero gives Infinity or NaN
            // instead of throwing. '%' keeps the sign of the dividend: -7 % 3 gives -1.
            switch (this.operation)
            {
                case '+': return left.GetValue() + right.GetValue();
                case '-': return left.GetValue() - right.GetValue();
                case '*': return left.GetValue() * right.GetValue();
                case '/': return left.GetValue() / right.GetValue();
                case '%': return left.GetValue() % right.GetValue();
                // '<' and '>' pick the smaller or larger operand; they are not comparisons. 3<5
                // evaluates to 3, and 3>5 evaluates to 5.
                case '<': return Math.Min(left.GetValue(), right.GetValue());
                case '>': return Math.Max(left.GetValue(), right.GetValue());
                case '^': return Math.Pow(left.GetValue(), right.GetValue());
            }

            // Only an operation outside the cases above reaches this line, and such a node
            // evaluates to 0.
            return 0;
        }


        /// <summary>
        /// Passes the variable setting call to this node's children.
        /// If a child is a variable node and the name matches the variable
        /// node's name, the variable is set to a given value.
        /// </summary>
        /// <param name="name">Variable name</param>
        /// <param name="value">Variable value</param>
        public void SetVariable(string name, double value)
        {
            // A node reachable through both children gets the call once for each path.
            left.SetVariable(name, value);
            right.SetVariable(name, value);
        }


        /// <summary>
        /// Returns the children as an array of ExpressionNodes.
        /// Always returns an array with two nodes (left and right) inside.
        /// </summary>
        /// <returns>The array with two nodes</returns>
        public ExpressionNode[] SetChildrenNodes()
        {
            // Returns the same array instance on every call, with left first and right second.
            return children;
        }


        /// <summary>
        /// Returns a deep copy of the subtree.
        /// </summary>
        /// <returns>A deep copy</returns>
        public object Clone()
        {
            // The children are cloned first, so the new node's children array holds the copies and
            // not the originals.
            ExpressionNode newLeft = ((ExpressionNode)left.Clone());
            ExpressionNode newRight = ((ExpressionNode)right.Clone());
            return new OperatorNode(newLeft, newRight, this.operation);
        }


        /// <summary>
        /// String representation of the expression.
        /// </summary>
        /// <returns>Expression string</returns>
        public override String ToString()
        {
            // Parser.Validate compares a stored encoding of this string, so an unchanged tree must
            // always print the same text.
            System.Text.StringBuilder tmp = new System.Text.StringBuilder();

            // Do we need brackets?
            if (needBrackets(left, true))
            {
                tmp.Append('(');
            }
            tmp.Append(left);
            if (needBrackets(left, true))
            {
                tmp.Append(')');
            }

            tmp.Append(GetSubtype());

            // Do we need brackets?
            if (needBrackets(right, false))
            {
                tmp.Append('(');
            }
            tmp.Append(right);
            if (needBrackets(right, false))
            {
                tmp.Append(')');
            }

            return tmp.ToString();
        }


        /// <summary>
        /// Private method for checking if a child node needs brackets when
        /// represented as a string. Intended for ToString use.
        /// </summary>
        /// <param name="child">Child node</param>
        /// <param name="isleft">True if the child is the left hand side child</param>
        /// <returns>True if brackets needed, false if otherwise</returns>
        private bool needBrackets(ExpressionNode child, bool isleft)
        {
            char childToken = ((ExpressionNode)child).GetSubtype()[0];

            // If child is constant or variable, no brackets needed
            if (child.GetType() == Parser.CONSTANT_NODE
              || child.GetType() == Parser.VARIABLE_NODE)
            { return false; }

            // '-' is the only function that may adapt the form x - (-1), would
            // not fit into String by default saving: x--1.
            if (child.GetType() == Parser.FUNCTION_NODE)
            {
                // This check comes before the operator switch, so a unary minus child is bracketed
                // under every operator. For example, x+(-1) and x*(-1) both keep their brackets.
                return childToken == '-';
            }

            // If child is an operator, need brackets if...
            switch (GetSubtype()[0])
            {  // ...this operation spells it out!
                // x+(y-z) prints as x+y-z, and the parser reads that text back as (x+y)-z.
                case '+': return false;

                // ...this is subtraction and child: ... -(y+z)-... or ... -(y-z)-...
                case '-': return (childToken == '+' || childToken == '-') && !isleft;

                // ...this is multiplication and child: ...(-x)* ... or ...(x+y)*...
                // or ...(x-y)*... or ...(x%y)*...
                case '*': return childToken == '+' || childToken == '-' || childToken == '%';

                // ...this is division and child: ...(x*y)/ ... or ... /(x/y)...
                // or ... /(x%y)...
                case '/': return !(childToken == '*' && isleft);

                // ...in any case...
                case '%': return true;
                // Under these operators every operator child is bracketed. This includes 2^(3^4),
                // even though the parser already groups '^' to the right.
                case '<': return true;
                case '>': return true;
                case '^': return true;
            }

            // An operation not listed above brackets every operator child.
            return true;
        }

    }

}
