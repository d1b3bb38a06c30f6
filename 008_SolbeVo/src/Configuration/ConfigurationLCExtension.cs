/*
 * Keeps a list of named functions as plain settable data, each with an integer type, a parameter
 * kind and a list of parameter strings; neither class checks or transforms what is stored.
 */
using System;
using System.Collections.Generic;

namespace SolbeVo.Configuration 
{
    /// <summary>
    /// This class is different to the ConfigurationPlugInManager as the declaration for the buffer class is different.
    /// </summary>
    public class ConfigurationLCFunction
    {
        public enum ParameterTyp
        {
            Single, Double, DoubleChoose, Multi, Solvent, NoParameter, MultiChoose, FileLoad, 
        }

        private int _FunctionTyp;
        private string _FunctionName;
        private ParameterTyp _Typ;
        private List<string> _Parameters;

        /// <summary>
        /// A new function starts with type 0, an empty name, the Multi parameter kind and an empty
        /// parameter list, so no property reads as null until a setter stores null.
        /// </summary>
        public ConfigurationLCFunction()
        {
            _FunctionTyp = 0;
            _FunctionName = "";
            _Typ = ParameterTyp.Multi;
            _Parameters = new List<string>();
        }

        public int FunctionTyp
        {
            get { return _FunctionTyp; }
            set { _FunctionTyp = value; }
        }

        public string FunctionName
        {
            get { return _FunctionName; }
            set { _FunctionName = value; }
        }

        public ParameterTyp Typ
        {
            get { return _Typ; }
            set { _Typ = value; }
        }

        /// <summary>
        /// The getter hands out the stored list itself, so adding or removing strings through it
        /// changes this function; the setter accepts any list, including null.
        /// </summary>
        public List<string> Parameters
        {
            get { return _Parameters; }
            set { _Parameters = value; }
        }
    }

    public class ConfigurationLCExtension
    {

        private List<ConfigurationLCFunction> _LCExtension;

        /// <summary>
        /// Starts with an empty list; functions are added through the list the property returns,
        /// since the class has no add method.
        /// </summary>
        public ConfigurationLCExtension()
        {
            _LCExtension = new List<ConfigurationLCFunction>();
        }

        public List<ConfigurationLCFunction> LCExtension
        {
            get { return _LCExtension; }
            set { _LCExtension = value; }
        }

    }
}
