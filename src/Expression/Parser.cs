using System;
using System.Collections.Generic;

namespace Expression
{

    /// <summary>
    /// Syntax analysis with integrated lexical analysis. This parser
    /// takes expressions of infix style. It expects constant values as
    /// floating point numbers like '1.2' or '3.14159265356', identifers
    /// as "[az|AZ|_][az|AZ|09|_]*" and functions as "[az|AZ|_][az|AZ|09|_]*".
    /// It also expects constants to be separated from variables and functions
    /// by an operator or a bracket. Powers has maximum priority and
    /// functions as the only exception to being left-associative. See
    /// ExpressionNode class description with ParseTree.jpg picture for
    /// visual representation.
    /// </summary>


    public class Parser
    {

        /// <summary>
        /// Node identifier flag for ConstantNode class.
        /// </summary>
        public const int CONSTANT_NODE = 0;


        /// <summary>
        /// Node identifier flag for VariableNode class.
        /// </summary>
        public const int VARIABLE_NODE = 1;


        /// <summary>
        /// Node identifier flag for OperatorNode class.
        /// </summary>
        public const int OPERATOR_NODE = 2;


        /// <summary>
        /// Node identifier flag for FunctionNode class.
        /// </summary>
        public const int FUNCTION_NODE = 3;


        /// <summary>
        /// Token identifier for end of expression.
        /// </summary>
        private const char TERM = '@';


        /// <summary>
        /// Token identifier for constant expressions.
        /// </summary>
        private const char NUM = 'n';


        /// <summary>
        /// Token identifier for functions.
        /// </summary>
        private const char FUNC = 'f';


        /// <summary>
        /// Token identifier for variables.
        /// </summary>
        private const char VAR = 'x';


        /// <summary>
        /// Token identifier for opening brackets.
        /// </summary>
        private const char OP_BRACKET = '(';


        /// <summary>
        /// Token identifier for closing brackets.
        /// </summary>
        private const char CL_BRACKET = ')';


        /// <summary>
        /// Character array containing the valid word characters presented as
        /// a string.
        /// </summary>
        private char[] input;


        /// <summary>
        /// Error stage flag.
        /// </summary>
        private bool error;


        /// <summary>
        /// Cursor marking the next character in the input stream,
        /// will be read on next call of the Parse method.
        /// </summary>
        private int inp_cur;


        /// <summary>
        /// A sub class used for storing lexical analysis results.
        /// </summary>
        public class Element
        {

            /// <summary>
            /// Element token.
            /// </summary>
            private char token;


            /// <summary>
            /// Element name (if word element).
            /// </summary>
            public string name;


            /// <summary>
            /// Element value (if numeric element).
            /// </summary>
            public double number = double.NaN;


            /// <summary>
            /// Element position (if function or constant element).
            /// </summary>
            public int position = -1;


            /// <summary>
            /// Constructs an end of expression token.
            /// </summary>
            /// <param name="token">End of syntax flag</param>
            public Element(char token)
            {
                this.token = token;
            }


            /// <summary>
            /// Constructs a constant token.
            /// </summary>
            /// <param name="token">Constant flag</param>
            /// <param name="number">Value</param>
            public Element(char token, double number)
            {
                this.token = token;
                this.number = number;
            }


            /// <summary>
            /// Constructs a word token.
            /// </summary>
            /// <param name="token">Word flag</param>
            /// <param name="name">Word contents</param>
            public Element(char token, String name)
            {
                this.token = token;
                this.name = name;
            }


            /// <summary>
            /// Constructs a function or constant token.
            /// </summary>
            /// <param name="token">Function or constant flag</param>
            /// <param name="position">Word contents</param>
            public Element(char token, int position)
            {
                this.token = token;
                this.position = position;
            }


            /// <summary>
            /// Returns the element token.
            /// </summary>
            /// <returns>Element token</returns>
            public char GetToken()
            {
                return this.token;
            }

        }


        /// <summary>
        /// Element retrieved by the last call of Parse.
        /// </summary>
        private Element cc;


        /// <summary>
        /// Root node of the parsed expression.
        /// </summary>
        private ExpressionNode root;


        /// <summary>
        /// Set of function names of this expression (populated during parse).
        /// </summary>
        private HashSet<Object> functions;


        /// <summary>
        /// Set of variable names of this expression (populated during parse).
        /// </summary>
        private HashSet<Object> variables;
        /// <summary>
        /// Holds one VariableNode per name, using the name's original case. Every occurrence of
        /// that name in the tree points to this same node, so setting it once updates them all.
        /// </summary>
        private Dictionary<string, VariableNode> variableNodes;
        private int id;
        /// <summary>
        /// Set in GetTree from the freshly parsed tree's string. Validate compares against it.
        /// </summary>
        private string _encryptValue;
        /// <summary>
        /// Constructs a new parser for a string input.
        /// 解析器的构造函数
        /// </summary>
        /// <param name="str">Expression string</param>
        public Parser(int id, string str, bool error = false)
        {
            // The input is filtered here, but parsing waits until the first GetTree call. The
            // error flag is passed to each VariableNode that U creates.
            this.id = id;
            this.input = ConvertInput(str);
            this.root = null;
            this.inp_cur = 0;
            this.error = error;
            this.functions = new HashSet<Object>();
            this.variables = new HashSet<Object>();
            variableNodes = new Dictionary<string, VariableNode>();
        }

        /// <summary>
        /// get the polynomial id
        /// </summary>
        /// <returns></returns>
        public int GetId()
        {
            return id;
        }

        /// <summary>
        /// Converts the string input to a character array, which contains
        /// the recognized core lexemes (identifiers).
        /// </summary>
        /// <param name="str">String to refine</param>
        /// <returns>A filtered character array</returns>
        protected char[] ConvertInput(String str)
        {
            // Refine the old array by copying only core lexemes to a new array
            char[] tmp = str.ToCharArray();
            // The extra slot makes room for TERM when every character is kept. Dropped characters
            // leave zero chars after TERM. For example, "a + 1" has 5 characters, so ret has
            // length 6: a, +, 1, @ and two zero chars. The lexer stops at TERM and never reads
            // them.
            char[] ret = new char[tmp.Length + 1];
            int cur = 0;

            for (int i = 0; i < tmp.Length; i++)
            {
                char c = tmp[i];
                // Anything else is dropped silently. Spaces and commas vanish, so "1 2" lexes as
                // 12 and "1,5" as 15. A literal '@' is also dropped, so TERM can only appear at
                // the end.
                if (IsNumber(c) || IsOperator(c) || IsText(c) || IsBracket(c))
                    ret[cur++] = c;
            }

            ret[cur++] = TERM;

            return ret;
        }
        /// <summary>
        /// Returns true without checking when nothing has been parsed yet. A mismatch throws a
        /// plain Exception, not a ParseError or an EvaluationException.
        /// </summary>
        public bool Validate()
        {
            if (root != null)
            {
                var verify = _encryptValue == Encrypt(root.ToString());
                if (!verify)
                    throw new Exception("data_cheating");
            }
            return true;
        }
        /// <summary>
        /// Each char is XORed with 107, so the length is kept and applying the method twice
        /// restores the input. For example, '1' (49) becomes 'Z' (90).
        /// </summary>
        public string Encrypt(string str)
        {
            System.Text.StringBuilder ret = new System.Text.StringBuilder();
            char[] tmp = str.ToCharArray();

            foreach (char c in tmp)
            {
                var v = (char)(c ^ 107);
                ret.Append(v);
            }

            return ret.ToString();
        }
        /// <summary>
        /// Returns the parsed tree, or calls Parse if the
        /// parse has not yet been performed.
        /// </summary>
        /// <returns>ExpressionNode representation of the parsed tree</returns>
        public ExpressionNode GetTree()
        {
            if (root == null)
            {
                // Primes cc with the first token, which every grammar method expects before it is
                // called.
                cc = Parse();
                root = S();

                // Computed right after parsing, before any SetVariable call, so later Validate
                // calls compare against this tree's text.
                _encryptValue = Encrypt(root.ToString());

                // Malformed expression
                if (!IsEndOfExpression(cc.GetToken()))
                {
                    // Raised when S stops at a token it cannot continue with. For example, "2)"
                    // fails here. The position is appended to the message with no separator.
                    throw new ParseError("Expecting operator or end of input" + inp_cur);
                }

                return root;
            }

            return root;
        }


        #region Lexical analysis

        /// <summary>
        /// Returns true if the character is a number.
        /// 检查包含数字 小数点 
        /// </summary>
        /// <param name="c">Character to check</param>
        /// <returns>True if character is a number, false otherwise</returns>
        private bool IsNumber(char c)
        {
            if ((c >= '0' && c <= '9') || c == '.')
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Returns true if the character is an operator.
        /// 检查操作符
        /// </summary>
        /// <param name="c">Character to check</param>
        /// <returns>True if character is an operator, false otherwise</returns>
        private bool IsOperator(char c)
        {
            for (int i = 0; i < OperatorNode.OPERATIONS.Length; ++i)
            {
                if (c == OperatorNode.OPERATIONS[i])
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Returns true if character is another identifier (other than an operator).
        /// 检查是否是文本
        /// </summary>
        /// <param name="c">Character to check</param>
        /// <returns>True if character is an identifier, false otherwise</returns>
        private bool IsText(char c)
        {
            if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || c == '_')
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Returns true if the character is a bracket.
        /// 检查是否是括号
        /// </summary>
        /// <param name="c">Character to check</param>
        /// <returns>True if character is a bracket, false otherwise</returns>
        private bool IsBracket(char c)
        {
            return c == OP_BRACKET || c == CL_BRACKET;
        }


        /// <summary>
        /// Returns true if the character is an end of expression.
        /// 检查是否是 终点
        /// </summary>
        /// <param name="c">Character to check</param>
        /// <returns>True if character is end of expression, false otherwise</returns>
        private bool IsEndOfExpression(char c)
        {
            return c == TERM;
        }


        /// <summary>
        /// Gets one token from input and returns the type of the identifier.
        /// Always returns '@' when the end of input (refined by ConvertInput)
        /// is reached.
        /// </summary>
        /// <returns>Identifier type element</returns>
        private Element Parse()
        {
            ////////////////////////////////////////////
            // Check for possible implicit multiplication
            ////////////////////////////////////////////
            if (DetectImplicitMult())
                return new Element('*');
            /////////////////////////////////////////////
            // Check for operator, bracket or end of input
            /////////////////////////////////////////////
            if (IsOperator(input[inp_cur]) || IsBracket(input[inp_cur])
              || IsEndOfExpression(input[inp_cur]))
            {
                // Operators, brackets and TERM are single-char tokens. After TERM is returned, no
                // grammar method asks for another token.
                return new Element(input[inp_cur++]);
            }

            /////////////////////////////////////////////
            // Check for number (simplest mode: '[09|.]+')
            /////////////////////////////////////////////
            if (IsNumber(input[inp_cur]))
            {
                int start = inp_cur++;

                // Need for mantissa
                while (IsNumber(input[inp_cur]))
                {
                    inp_cur++;
                }
                // Exponentials
                if (System.Char.ToLower(input[inp_cur]) == 'e')
                {
                    // An exponent is taken only when '-' or a digit directly follows the 'e'.
                    // "2.5e-3" is one number, but in "1e+5" only "1" is read here.
                    if (input[inp_cur + 1] == '-' || IsNumber(input[inp_cur + 1]))
                    {
                        inp_cur += 2;
                    }

                    while (IsNumber(input[inp_cur]))
                    {
                        inp_cur++;
                    }
                }

                String str = new string(input, start, inp_cur - start);
                double num;

                try
                {
                    // InvariantCulture makes '.' the decimal separator whatever the current
                    // culture is.
                    num = System.Convert.ToDouble(str, System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    throw new ParseError("Invalid number: " + str + inp_cur);
                }

                return new Element(NUM, num);
            }

            /////////////////////////////////////////////
            // Check for an identifier (simplest mode: '[az|AZ|_][az|AZ|09|_]+')
            /////////////////////////////////////////////
            if (IsText(input[inp_cur]))
            {
                int start = inp_cur++;

                // IsNumber accepts '.', so "a.b" lexes as one identifier.
                while (IsText(input[inp_cur]) || IsNumber(input[inp_cur]))
                {
                    inp_cur++;
                }

                string tmp = new string(input, start, inp_cur - start);
                // Function and constant names are matched without regard to case. Variables keep
                // their original case, so "X" and "x" are separate variables.
                string str = tmp.ToLower();

                // Check if this is a function
                for (int i = 0; i < FunctionNode.FUNCTIONS.Length; ++i)
                {
                    if (str.Equals(FunctionNode.FUNCTIONS[i]))
                    {
                        functions.Add(FunctionNode.FUNCTIONS[i]);
                        return new Element(FUNC, i);
                    }
                }

                // Check if this is a constant
                for (int i = 0; i < ConstantNode.CONSTANTS.Length; ++i)
                {
                    if (str.Equals(ConstantNode.CONSTANTS[i]))
                    {
                        // A named constant carries its index in position and leaves number as NaN.
                        // U checks position >= 0 to tell it apart from a literal.
                        return new Element(NUM, i);
                    }
                }

                // Anything else has to be a variable...
                variables.Add(tmp);
                return new Element(VAR, tmp);
            }

            throw new ParseError("Unrecognized identifier" + inp_cur);
        }

        private bool DetectImplicitMult()
        {
            // After a number, the next token is peeked: cc is cleared so the peek does not
            // recurse, and inp_cur is restored afterwards. "2x" yields 2, '*', x. A named constant
            // lexes as NUM, so it does not trigger this.
            if (cc != null && cc.GetToken() == 'n')
            {
                cc = null;
                int tmpCur = inp_cur;
                // The peek may add a name to functions or variables. The real lex adds that same
                // name again, and the HashSet keeps only one copy.
                Element next = Parse();
                inp_cur = tmpCur;



                if (next.GetToken() == VAR || next.GetToken() == FUNC)
                    return true;

            }
            return false;
        }
        #endregion


        #region Syntax analysis

        /// <summary>
        /// Left side (-) and right side (+) grammars
        /// </summary>
        private ExpressionNode S()
        {
            // Lowest precedence. "a-b-c" groups as (a-b)-c.
            ExpressionNode ret = E();

            while (cc.GetToken() == '+' || cc.GetToken() == '-')
            {
                char oper = cc.GetToken();
                cc = Parse();
                ret = new OperatorNode(ret, E(), oper);
            }

            return ret;
        }


        /// <summary>
        /// Left side multiplication grammar (*)
        /// </summary>
        private ExpressionNode E()
        {
            // '*' binds more loosely than '/', so "a*b/c" groups as a*(b/c) and "a/b*c" as
            // (a/b)*c. An implicit '*' joins here too: "2x^2" becomes 2*(x^2).
            ExpressionNode ret = G();

            while (cc.GetToken() == '*')
            {
                cc = Parse();
                ret = new OperatorNode(ret, G(), '*');
            }

            return ret;
        }


        /// <summary>
        /// Left side division grammar (/)
        /// </summary>
        private ExpressionNode G()
        {
            ExpressionNode ret = H();

            while (cc.GetToken() == '/')
            {
                cc = Parse();
                ret = new OperatorNode(ret, H(), '/');
            }

            return ret;
        }


        /// <summary>
        /// Left side modulo/rest division grammar (%)
        /// </summary>
        private ExpressionNode H()
        {
            // '%' binds more tightly than '/', so "a/b%c" groups as a/(b%c).
            ExpressionNode ret = P();

            while (cc.GetToken() == '%')
            {
                cc = Parse();
                ret = new OperatorNode(ret, P(), '%');
            }

            return ret;
        }


        /// <summary>
        /// Left side minimum (<) and maximum (>) grammar
        /// </summary>
        private ExpressionNode P()
        {
            // Min and max bind more tightly than '%' and every arithmetic operator except '^'.
            // "1+2<3" groups as 1+(2<3), which evaluates to 3.
            ExpressionNode ret = T();

            while (cc.GetToken() == '<' || cc.GetToken() == '>')
            {
                char oper = cc.GetToken();
                cc = Parse();
                ret = new OperatorNode(ret, T(), oper);
            }

            return ret;
        }


        /// <summary>
        /// Middle grammar for unary sign (+/-).
        /// </summary>
        private ExpressionNode T()
        {
            // Unary minus is accepted only at the start of a P operand. It wraps F, so "-x^2"
            // means -(x^2). Because U does not accept '-', "2^-1" and "--x" throw, and a leading
            // '+' is rejected the same way.
            if (cc.GetToken() == '-')
            {
                cc = Parse();
                return new FunctionNode(F(), "-");
            }
            else
            {
                return F();
            }
        }


        /// <summary>
        /// Right side power (^) grammar
        /// </summary>
        private ExpressionNode F()
        {
            ExpressionNode ret = U();

            // Recursing into F makes '^' right-associative: "2^3^2" is 2^(3^2) = 512. In "2^3x",
            // the implicit '*' ends the exponent, giving (2^3)*x.
            if (cc.GetToken() == '^')
            {
                cc = Parse();
                return new OperatorNode(ret, F(), '^');
            }
            else
            {
                return ret;
            }
        }


        /// <summary>
        /// From this grammar, we advance to processing variables, constants, functions
        /// and bracketed expressions.
        /// </summary>
        private ExpressionNode U()
        {
            switch (cc.GetToken())
            {
                // A constant value
                case NUM:
                    double number = cc.number;
                    int position = cc.position;
                    cc = Parse();

                    // Use faster constructors, if we can
                    if (position >= 0)
                    {
                        return new ConstantNode(position);
                    }
                    else
                    {
                        return new ConstantNode(number);
                    }

                // A variable
                case VAR:
                    String name = cc.name;
                    cc = Parse();
                    VariableNode variableNode = null;
                    // Reuses the node created for this name earlier in the parse, as described for
                    // variableNodes.
                    if (!variableNodes.TryGetValue(name, out variableNode))
                    {
                        variableNode = new VariableNode(name, error);
                        variableNodes.Add(name, variableNode);
                    }
                    return variableNode;


                // A bracketed expression
                case OP_BRACKET:
                    cc = Parse();
                    ExpressionNode ret = S();

                    if (cc.GetToken() == CL_BRACKET)
                    {
                        cc = Parse();
                        return ret;
                    }

                    throw new ParseError("Semantic Error, expected '" + CL_BRACKET + "'" + inp_cur);

                // A function
                case FUNC:
                    int funcPos = cc.position;  // Faster method for constructing
                    cc = Parse();

                    // A function name must be followed directly by '(', and its argument is a full
                    // S expression.
                    if (cc.GetToken() == OP_BRACKET)
                    {
                        cc = Parse();
                    }
                    else
                    {
                        throw new ParseError("Semantic Error, expected '" + OP_BRACKET + "'" + inp_cur);
                    }

                    ExpressionNode child = S();

                    if (cc.GetToken() == CL_BRACKET)
                    {
                        cc = Parse();
                    }
                    else
                    {
                        throw new ParseError("Semantic Error, expected '" + CL_BRACKET + "'" + inp_cur);
                    }

                    return new FunctionNode(child, funcPos);
                default:
                    throw new ParseError("Semantic Error, expected function or variable or constant or '('" + inp_cur);

            }
        }
        #endregion

        /// <summary>
        /// Sets the value of a variable by the variable name.
        /// </summary>
        /// <param name="name">Variable name</param>
        /// <param name="value">Variable value</param>
        public void SetVariable(String name, double value)
        {
            // Forces the parse so variableNodes is filled. A name not found in the expression is
            // ignored without an error.
            GetTree();

            VariableNode var = null;
            if (variableNodes.TryGetValue(name, out var))
            {
                var.SetVariable(name, value);
            }
        }


        /// <summary>
        /// Evaluates the expression inside the string.
        /// </summary>
        /// <returns>Value of this expression</returns>
        public double GetValue()
        {
            GetTree();
            // Validate runs before evaluation, so a tree whose string no longer matches the stored
            // value throws instead of returning a value.
            Validate();
            return root.GetValue();
        }


        /// <summary>
        /// Returns the contents of the expression.
        /// </summary>
        /// <returns>String representation of the expression</returns>
        public String GetExpression()
        {
            GetTree();
            return root.ToString();
        }


        /// <summary>
        /// Returns a set of functions this expression contains.
        /// </summary>
        /// <returns>Set of functions this expression contains</returns>
        public HashSet<Object> GetParsedFunctions()
        {
            GetTree();
            // Returns the parser's own set instance, not a copy.
            return functions;
        }


        /// <summary>
        /// Returns a set of variables this expression contains.
        /// </summary>
        /// <returns>Set of variables this expression contains</returns>
        public HashSet<Object> GetParsedVariables()
        {
            GetTree();
            return variables;
        }

        /// <summary>
        /// Gets the input string as if the input had been refined by ConvertInput
        /// function.
        /// </summary>
        /// <returns>The refined input string</returns>
        public String GetInputString()
        {
            System.Text.StringBuilder tmp = new System.Text.StringBuilder();
            // Stops at TERM, so the zero chars after it are never appended.
            for (int i = 0; i < input.Length && input[i] != TERM; ++i)
                tmp.Append(input[i]);

            return tmp.ToString();
        }


    }

}
