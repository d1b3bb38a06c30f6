/*
 * Abstract base for a plug-in's method side, whose virtual hooks do nothing by default and receive
 * configuration XML, a MethodContainer, a method name or a tab identifier. The plug-in reaches
 * back into the host through four events, each wrapped by a protected Call helper. Those helpers
 * do nothing, or return null, when the host has not subscribed to the matching event.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

using SolbeVo.Method;

namespace ChrPlug
{
    public abstract class MethodPlugIn
    {
        public enum MethodPageTyp
        { 
            Information,
            Autosampler,
            SampleTable,
            Acquisition,
            LCProcedure,
            Calculation,
            Docuumentation
        }

        /// <summary>
        /// RegisterMethodPage returns an object chosen by the subscriber, and DeRegisterMethodPage
        /// takes an object as its identifier.
        /// </summary>
        public delegate object RegisterMethodPage(string TabName,IEnumerable<Control> Content,int nPosition );
        public delegate void DeRegisterMethodPage(object ID);
        public delegate void OverriderMethodPageContent(MethodPageTyp TargetPage, Control Content);
        public delegate Control GetMethodControl();

        public virtual void OnInitialize(System.Xml.XmlDocument cfg)
        {
        }

        public virtual void OnMethodLoaded(MethodContainer m)
        {
        }
        public virtual void OnEditMethodBeforSave(MethodContainer m)
        {
        }

        public virtual void OnSaveMethodExtension(string MethodName)
        { 
        }

        public virtual void OnOpenMethodExtension(string MethodName)
        { 
        }

        public virtual void OnTabPageChanged(object TabID) 
        { 
        }
        
        public event RegisterMethodPage OnRegisterMethodPage;
        public event DeRegisterMethodPage OnDeRegisterMethodPage;
        public event OverriderMethodPageContent OnOverriderMethodPageContent;
        public event GetMethodControl OnGetMethodControl;

        /// <summary>
        /// With no subscriber nothing is registered and null comes back instead of an identifier.
        /// </summary>
        protected object CallRegisterMethodPage(string TabName, IEnumerable<Control> Content, int nPosition)
        { 
            if (OnRegisterMethodPage!=null)
                return OnRegisterMethodPage.Invoke(TabName,Content,nPosition);
            return null;
        }

        /// <summary>
        /// The TabPage itself is passed to subscribers as the identifier object.
        /// </summary>
        protected void CallDeRegisterMethodPage(TabPage tp)
        { 
            if (OnDeRegisterMethodPage!=null)
                OnDeRegisterMethodPage.Invoke(tp);
        }

        protected void CallOverriderMethodPageContent(MethodPageTyp TargetPage, Control Content)
        { 
            if (OnOverriderMethodPageContent!=null)
                OnOverriderMethodPageContent.Invoke(TargetPage,Content);
        }

        protected Control CallGetMethodControl()
        { 
            if (OnGetMethodControl!=null)
                return OnGetMethodControl.Invoke();
            return null;
        }
    }
}
