/*
 * Gives access to the project's settings through one shared instance: MySettingsProperty.Settings
 * returns MySettings.Default, a synchronized wrapper created once when MySettings is first used.
 * The class holds one user-scoped string, Setting, stored in the settings base under the key
 * "Setting".
 */
using Microsoft.VisualBasic;
using System.Diagnostics;
using Microsoft.VisualBasic.CompilerServices;

namespace Integration.My
{
    [HideModuleName()]
    [StandardModule()]
    [DebuggerNonUserCode()]
    internal sealed class MySettingsProperty
    {

        //'''<summary>
        //'''  Returns the application's default instance.
        //'''</summary>
        [System.ComponentModel.Design.HelpKeyword("My.Settings")]
        internal static MySettings Settings
        {
            get { return MySettings.Default; }
        }
    }
}


namespace Integration.My
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "" +
        "8.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal sealed class MySettings : global::System.Configuration.ApplicationSettingsBase
    {

        /// <summary>
        /// Synchronized wraps the instance so that calls from several threads are serialized.
        /// </summary>
        private static MySettings defaultInstance = ((MySettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new MySettings())));

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public MySettings()
        {
        }
        
        public static MySettings Default
        {
            get
            {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// User-scoped, so a changed value is kept per user when the base class saves; its starting
        /// value comes from DefaultSettingValue.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Setting
        {
            get
            {
                // The base indexer returns an object, which Conversions.ToString turns into the
                // string the property exposes.
                return Conversions.ToString(this["Setting"]);
            }
            set
            {
                this["Setting"] = value;
            }
        }
    }
}
