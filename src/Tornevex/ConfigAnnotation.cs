/*
 * Attribute holding a file name, struct type name and ID name as settable strings.
 */
using System;
using XLua;

namespace Tornevex
{
    [Hotfix]
    public class ConfigAnnotation : Attribute
    {
        public string FileName
        {
            get;
            set;
        }

        public string StructType
        {
            get;
            set;
        }

        public string IDName
        {
            get;
            set;
        }
    }
}
