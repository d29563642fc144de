/*
 * Loads named constants from the game_const_info table and evaluates them as numeric formulas. In
 * assemble, each row's exp text is parsed into one of three shapes: a single expression, an array
 * taken from a bracketed list, or a string-keyed map taken from brace pairs. Each shape is held as
 * Element objects that own an expression parser. The static accessors find a row by name through
 * GameConfigManager and pick an element by key. They then return its raw text or evaluate it,
 * optionally binding the row's param names to caller-supplied values first. The element fields are
 * filled only by assemble, so it must run before any accessor.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Expression;
using XLua;

namespace Tornevex
{
	[ConfigAnnotation(FileName= "dbc/game_const_info", StructType = "map", IDName = "name")]
	[Serializable]
	public class GameConst_info : GameConfigBase
	{
        public string name;
		/// <summary>
		/// Raw formula text. Whether it contains '{' or '[' decides if it holds a map, an array or
		/// one expression (see DataParse).
		/// </summary>
		public string exp;
		/// <summary>
		/// Comma-separated variable names, bound in order to the values given in parentheses to
		/// GetValue.
		/// </summary>
		public string param;
		public string desc;
        /// <summary>
        /// Incremented once per element built in DataParse, so a plain expression adds 1 and
        /// "[a,b,c]" adds 3.
        /// </summary>
        public int count;
      
        [NonSerialized]
        private Element _element;

        [NonSerialized]
        private Dictionary<object, Element> _dic;
        [NonSerialized]
        private Element[] _array;
        public static GameConst_info Get(string name)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<GameConst_info>(name);
        }

        /// <summary>
        /// 获取纯字符串
        /// </summary>
        public static string GetString(string name, object key = null)
        {
            // Without a key this returns the whole spaces-stripped exp, including any braces or
            // brackets; with a key it returns only that element's text.
            if (key == null)
            {
                GameConst_info info = Get(name);
                return info.exp;
            }
            else
            {
                GameConst_info info = Get(name);
                Element element = info.GetElement(key);
                return element.exp;
            }
        }
        /// <summary>
        /// 给数组，字典用 规定：数组为单个的 字典是多个的
        /// </summary>
        public static int GetCount(string name)
        {
            GameConst_info info = Get(name);
            return info.count;
        }
        /// <summary>
        /// 传入公式字符串 处理后返回结果
        /// 公式 函数名后不加（） 则不带变量  key为CSV中key  多个key用","隔开
        /// 公式 函数名后加（） 则带"（）"内参数 
        /// </summary>
        public static double GetValue(string func,object key=null)
        {
            // Example: "atk(3, 5)" becomes "atk(3,5" after both replaces and splits into
            // ["atk","3,5"]; the first part names the row and the second holds the argument
            // values.
            func = func.Replace(" ", string.Empty);
            func = func.Replace(")", string.Empty);
            string[] funcs = func.Split('(');
            string funcName = funcs[0];
            GameConst_info info = Get(funcName);
            // A null key works for a single expression and selects the first array entry, because
            // Convert.ToInt32(null) is 0; a map row needs a key because Dictionary.ContainsKey
            // rejects null.
            Element element = info.GetElement(key);
            // No parentheses means no arguments, so the expression is evaluated without binding
            // any param names.
            if (funcs.Length == 1)
            {
                return element.Calc();
            }
         
            // Arguments pair with param names by position: param "lv,star" with "3,5" binds lv=3
            // and star=5.
            return element.Calc(funcs[1], info.param.Split(','));
        }

        public static int GetIntValue(string func,object key=null)
        {
            // The cast truncates toward zero, so 3.9 gives 3 and -3.9 gives -3.
            return (int)GetValue(func,key);
        }

        /// <summary>
        /// 传入方法名和 乱序的值用+-*/拼接的字符串 
        /// 值的顺序需要和表中的公式的值顺序一致
        /// 如方法的值需要名字和一级战力 写成 "名字+一级战力"
        /// </summary>
        public static double GetValueWithParams(string func,params object[] values)
        {
            // FormatFunc builds the "name(v1,v2)" form that GetValue parses. No key is passed, so
            // the row must be a single expression or an array, not a map.
            return GetValue(FormatFunc(func, values));
        }

        private static string FormatFunc(string funcName,params object[] values)
        {
            string formatStr = funcName;
            // Example: FormatFunc("atk", 3, 5) builds "atk({0},{1})" and formats it to "atk(3,5)".
            // With zero or more than six values no placeholders are added, so the name comes back
            // unchanged and GetValue evaluates without arguments.
            if (values.Length == 1)
            {
                formatStr = funcName + "({0})";
            }
            else if(values.Length == 2)
            {
                formatStr = funcName + "({0},{1})";
            }
            else if(values.Length == 3)
            {
                formatStr = funcName + "({0},{1},{2})";
            }
            else if(values.Length == 4)
            {
                formatStr = funcName + "({0},{1},{2},{3})";
            }
            else if(values.Length == 5)
            {
                formatStr = funcName + "({0},{1},{2},{3},{4})";
            }
            else if(values.Length == 6)
            {
                formatStr = funcName + "({0},{1},{2},{3},{4},{5})";
            }
            formatStr = string.Format(formatStr, values);
            return formatStr;

        }
        public static Dictionary<object,object> GetDictionary(string func)
        {
            // Copies each map key to its element's text, not to its computed value; an unknown
            // name or a non-map row yields an empty dictionary.
            Dictionary<object, object> dic = new Dictionary<object, object>();
            GameConst_info info = Get(func);
            if (info!=null&&info._dic != null)
            {
                foreach (var item in info._dic)
                {
                    dic.Add(item.Key, item.Value.exp);
                }
            }
            return dic;
        }
        private Element GetElement(int index)
        {
            object key = null;
            if (_dic != null)
            {
                object[] keys = new object[_dic.Keys.Count];
                _dic.Keys.CopyTo(keys, 0);
                key = keys[index];
            }
           return GetElement(key);
        }
        /// <summary>
        /// 根据传入的key值获取value
        /// </summary>
        private Element GetElement(object key)
        {
            // Keys are normalised to strings so that an int 2 finds the entry parsed from
            // "{2,...}".
            if(key!=null)
            {
                key = key.ToString();
            }
           
            if (_dic != null)
            {
                // A key missing from a map falls through to _element, which a map row never sets,
                // so the result is null.
                if(_dic.ContainsKey(key))
                    return _dic[key.ToString()];
              
            }else if(_array!=null)
            {
                // Array rows are indexed by the key's numeric value, so "1" picks the second
                // entry.
                return _array[Convert.ToInt32(key)];
            }
            return _element;
        }

        #region 格式
        private enum DataType { _dictinary, _array}

        private bool IsDictinary()
        {
            return exp.Contains("{");
        }

        private bool IsArray()
        {
            return exp.Contains("[");
        }

        /// <summary>
        /// Pairs one expression's text with the parser built from it in the constructor, so each
        /// element is parsed at load and can be evaluated many times.
        /// </summary>
        private class Element
        {
            public Parser parser;
            public string exp;
            public Element(string exp)
            {
                if (IsExpression())
                {                   
                    parser = new Parser(0, exp,false);
                    this.exp = exp;
                }
            }

            private bool IsExpression()
            {         
                return true;
            }
            public double Calc()
            {
                return parser.GetValue();
            }

            public double Calc(string values, string[] paramArray)
            {
                if (paramArray != null && paramArray.Length > 0)
                {
                    string[] paramValues = values.Split(',');
                    if (paramArray.Length != paramValues.Length)
                        throw new ArgumentException("params num error!");
                    for (int i = 0; i < paramArray.Length; i++)
                    {
                        string param = paramArray[i];
                        double value = Convert.ToDouble(paramValues[i]);
                        parser.SetVariable(param, value);
                    }
                }
                return parser.GetValue();
            }
        }


        /// <summary>
        /// 拼解表中字符串
        /// </summary>
        private void DataParse()
        {
            
            // The '{' check runs before the '[' check, so a row containing both is parsed as a
            // map.
            if (IsDictinary())
            {        
                _dic = new Dictionary<object, Element>();
                // Parsing starts at the first '{' and the regex takes each shortest {...} group:
                // "{1,10}{2,20}" yields key "1" with "10" and key "2" with "20".
                string substr = exp.Substring(exp.IndexOf('{'));                    
                MatchCollection matchs = Regex.Matches(substr, @"\{(.*?)\}");
                foreach(Match r in matchs)
                {
                    string tempstr = r.ToString().Replace("{", string.Empty).Replace("}",string.Empty);
                    // Only the first two comma parts are used, so a value expression cannot itself
                    // contain a comma; a repeated key makes Dictionary.Add throw.
                    string[] attrStr = tempstr.Split(',');
                    _dic.Add(attrStr[0], new Element(attrStr[1]));
                    count++;   
                }
               
            }else if(IsArray())
            {
                // All brackets are removed before splitting, so "[10,20,30]" becomes three
                // elements at indexes 0 to 2.
                string tempstr = exp.Replace("[", string.Empty).Replace("]", string.Empty);
                string[] array = tempstr.Split(',');
                _array = new Element[array.Length];
                for (int i=0;i< array.Length;i++)
                {
                   string attrStr=array[i];
                    _array[i] = new Element(attrStr);
                    count++;
                }
            }else
            {
                _element = new Element(exp);
                count++;
            }

        }
        #endregion
        public override bool assemble()
        {                                   
            // Spaces are stripped first so that the regex, the splits and the key lookups all
            // compare text without spaces.
            exp = exp.Replace(" ", string.Empty);
            if (param != null)
            {
                param = param.Replace(" ", string.Empty);
            }
            DataParse();
            return true;
           
        }
        public override string ToString()
        {
            return exp;
        }
    }
}
