using System;

namespace Expression
{

    /// <summary>
    /// A variable, whose value is given by SetVariable.
    /// </summary>
    public class VariableNode : ExpressionNode, System.ICloneable
    {

        /// <summary>
        /// Name of this variable.
        /// </summary>
        protected string name;

        /// <summary>
        /// The value of this variable.
        /// </summary>
        protected double value;

        /// <summary>
        /// True once a value has been set.
        /// </summary>
        protected bool isSet;

        /// <summary>
        /// If true, evaluating the variable before a value is set is an error.
        /// </summary>
        protected bool error;


        /// <summary>
        /// Constructs a new variable node with a given name.
        /// </summary>
        /// <param name="name">Variable name</param>
        /// <param name="error">True if an unset variable may not be evaluated</param>
        public VariableNode(string name, bool error)
        {
            this.name = name;
            this.error = error;
        }


        public int Count()
        {
            return 1;
        }


        public int GetDepth()
        {
            return 1;
        }


        /// <summary>
        /// In case of a variable, returns the variable name.
        /// </summary>
        public string GetSubtype()
        {
            return name;
        }


        public int GetType()
        {
            return Parser.VARIABLE_NODE;
        }


        public double GetValue()
        {
            if (!isSet && error)
            {
                throw new EvaluationException("Variable '" + name + "' has no value");
            }

            return value;
        }


        /// <summary>
        /// Sets the value if the name is this variable's name.
        /// </summary>
        public void SetVariable(string name, double value)
        {
            if (this.name.Equals(name))
            {
                this.value = value;
                this.isSet = true;
            }
        }


        public object Clone()
        {
            VariableNode node = new VariableNode(name, error);
            node.value = value;
            node.isSet = isSet;
            return node;
        }


        public override string ToString()
        {
            return name;
        }

    }

}
