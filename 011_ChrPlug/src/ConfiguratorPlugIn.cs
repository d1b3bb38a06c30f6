/*
 * Abstract base for a plug-in's configuration side, whose virtual hooks do nothing by default and
 * receive a UI control, a ConfigurationFile or configuration XML. In the other direction the
 * plug-in obtains a ConfigurationFile from the host through the OnEditConfiguration event, which
 * has to be subscribed before CallEditConfiguration returns anything but null. The static
 * factories build ConfigurationLCFunction descriptions whose Parameters layout depends on the
 * ParameterTyp each one sets.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

using SolbeVo.Configuration;

namespace ChrPlug
{
    public abstract class ConfiguratorPlugIn
    {
        public delegate ConfigurationFile EditConfiguration();
        /// <summary>
        /// Read by the plug-in only through CallEditConfiguration, which guards the unsubscribed
        /// case.
        /// </summary>
        public event EditConfiguration OnEditConfiguration;

        public ConfiguratorPlugIn()
        { 
        }

        public virtual void OnPlugInPropertieUINeededSoon()
        { 
        }

        public virtual void OnSetupPropertieUI(Control UIControler)
        { 
        }

        /// <summary>
        /// The default returns null, meaning no title is supplied.
        /// </summary>
        public virtual string OnSetupPropertieTitle()
        { 
            return null;
        }

        public virtual void OnPropertieOK()
        {
        }

        public virtual void OnEditCofigurationBeforSave(ConfigurationFile cfg)
        {
        }

        public virtual void OnConfiguratorSave(XmlDocument Config)
        {
        }

        public virtual void OnConfiguratorLoad(XmlDocument Config)
        {
        }

        /// <summary>
        /// Returns null when nobody has subscribed; with several subscribers the multicast Invoke
        /// runs them all and returns only the last handler's value.
        /// </summary>
        protected ConfigurationFile CallEditConfiguration()
        {
            if (OnEditConfiguration!=null)
                return OnEditConfiguration.Invoke();
            return null;
        }

        /// <summary>
        /// Each factory copies FunctionName and FunctionTyp unchanged and then fills Parameters;
        /// here the list is cleared and left empty under NoParameter.
        /// </summary>
        public static ConfigurationLCFunction CreateNoParameterFunction(int FunctionTyp, string FunctionName)
        {
            ConfigurationLCFunction cf = new ConfigurationLCFunction();
            cf.FunctionName = FunctionName;
            cf.FunctionTyp = FunctionTyp;

            cf.Parameters.Clear();
            cf.Typ = ConfigurationLCFunction.ParameterTyp.NoParameter;

            return cf;
        }

        /// <summary>
        /// A single parameter given only by name: Parameters holds exactly one entry,
        /// ParameterName, unlike the three-entry overload below.
        /// </summary>
        public static ConfigurationLCFunction CreateSingleParameterFunction(int FunctionTyp, string FunctionName, string ParameterName)
        {
            ConfigurationLCFunction cf = new ConfigurationLCFunction();
            cf.FunctionName = FunctionName;
            cf.FunctionTyp = FunctionTyp;

            cf.Parameters.Clear();
            cf.Parameters.Add(ParameterName);
            cf.Typ = ConfigurationLCFunction.ParameterTyp.Single;

            return cf;
        }

        /// <summary>
        /// The layout is [name, default, unit]. For example, "Flow", "1.0", "ml/min" gives three
        /// entries under Single, against one entry in the shorter overload.
        /// </summary>
        public static ConfigurationLCFunction CreateSingleParameterFunction(int FunctionTyp, string FunctionName, string ParameterName, string Default, string Unit)
        {
            ConfigurationLCFunction cf = new ConfigurationLCFunction();
            cf.FunctionName = FunctionName;
            cf.FunctionTyp = FunctionTyp;

            cf.Parameters.Clear();
            cf.Parameters.Add(ParameterName);
            cf.Parameters.Add(Default);
            cf.Parameters.Add(Unit);
            cf.Typ = ConfigurationLCFunction.ParameterTyp.Single;

            return cf;
        }

        /// <summary>
        /// Both names are stored in argument order as two entries;
        /// CreateDoubleChooseParameterFunction builds the same list and differs only in the Typ it
        /// sets.
        /// </summary>
        public static ConfigurationLCFunction CreateDoubleParameterFunction(int FunctionTyp, string FunctionName, string ParameterName1, string ParameterName2)
        {
            ConfigurationLCFunction cf = new ConfigurationLCFunction();
            cf.FunctionName = FunctionName;
            cf.FunctionTyp = FunctionTyp;

            cf.Parameters.Clear();
            cf.Parameters.Add(ParameterName1);
            cf.Parameters.Add(ParameterName2);
            cf.Typ = ConfigurationLCFunction.ParameterTyp.Double;

            return cf;
        }

        public static ConfigurationLCFunction CreateDoubleChooseParameterFunction(int FunctionTyp, string FunctionName, string ParameterName1, string ParameterName2)
        {
            ConfigurationLCFunction cf = new ConfigurationLCFunction();
            cf.FunctionName = FunctionName;
            cf.FunctionTyp = FunctionTyp;

            cf.Parameters.Clear();
            cf.Parameters.Add(ParameterName1);
            cf.Parameters.Add(ParameterName2);
            cf.Typ = ConfigurationLCFunction.ParameterTyp.DoubleChoose;

            return cf;
        }

        /// <summary>
        /// Parameters is replaced by ChooseItems after the previous list is cleared, so the entries
        /// are the choices in the caller's order and their count is whatever the caller passed.
        /// </summary>
        public static ConfigurationLCFunction CreateMultiChooseParameterFunction(int FunctionTyp, string FunctionName, List<string> ChooseItems)
        {
            ConfigurationLCFunction cf = new ConfigurationLCFunction();
            cf.FunctionName = FunctionName;
            cf.FunctionTyp = FunctionTyp;

            cf.Parameters.Clear();
            cf.Parameters = ChooseItems;
            cf.Typ = ConfigurationLCFunction.ParameterTyp.MultiChoose;

            return cf;
        }        

        /// <summary>
        /// Unlike the other factories, Parameters is assigned without a Clear first; the result is
        /// the given list marked as Multi.
        /// </summary>
        public static ConfigurationLCFunction CreateMultiParameterFunction(int FunctionTyp, string FunctionName, List<string> Patameter)
        {
            ConfigurationLCFunction cf = new ConfigurationLCFunction();
            cf.FunctionName = FunctionName;
            cf.FunctionTyp = FunctionTyp;
       
            cf.Parameters = Patameter;
            cf.Typ = ConfigurationLCFunction.ParameterTyp.Multi;

            return cf;        
        }

        /// <summary>
        /// Parameters is empty just as in the no-parameter case; only the Solvent type tells the
        /// two apart.
        /// </summary>
        public static ConfigurationLCFunction CreateSolventParameterFunction(int FunctionTyp, string FunctionName)
        {
            ConfigurationLCFunction cf = new ConfigurationLCFunction();
            cf.FunctionName = FunctionName;
            cf.FunctionTyp = FunctionTyp;

            cf.Parameters.Clear();
            cf.Typ = ConfigurationLCFunction.ParameterTyp.Solvent;

            return cf;        
        }

        /// <summary>
        /// Parameters becomes [header, file type name, extension, canOpen, canCreate], with the
        /// flags stored through bool.ToString; for example true and false give "True" and "False"
        /// as the last two entries.
        /// </summary>
        public static ConfigurationLCFunction CreateFileLoadParameterFunction(int FunctionTyp, string FunctionName, string DisplayHeader, string FileTypeName, string Extenstion, bool bCanOpen, bool bCanCreate)
        {
            ConfigurationLCFunction cf = new ConfigurationLCFunction();
            cf.FunctionName = FunctionName;
            cf.FunctionTyp = FunctionTyp;

            cf.Parameters.Clear();
            cf.Parameters.Add(DisplayHeader);
            cf.Parameters.Add(FileTypeName);
            cf.Parameters.Add(Extenstion);
            cf.Parameters.Add(bCanOpen.ToString());
            cf.Parameters.Add(bCanCreate.ToString());
            cf.Typ = ConfigurationLCFunction.ParameterTyp.FileLoad;

            return cf;
        }
    }
}
