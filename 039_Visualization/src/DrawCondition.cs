/*
 * Holds a list of comparison terms that decide a drawing state, evaluates them, and stores them in
 * XML. Each ConditionConjuntion wraps one Condition plus the And/Or operator that links it to the
 * following entry, and DrawCondition.ConjunctionResult folds the list from left to right. A
 * Condition compares two operands, each either a fixed float or a ConditionValue that its
 * OnResolveValue handler turns into a number, so live values read as 0 until a handler is
 * attached. Save and Load write and read the same attribute set, and ToString gives one line per
 * term for display.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Visualization
{
    public class DrawCondition
    {
        private List<ConditionConjuntion> _Conditions;
        public DrawCondition()
        {
            _Conditions = new List<ConditionConjuntion>();
        }

        public enum ConditionConjunction
        {
            And = 0,
            Or = 1,
        }

        /// <summary>
        /// Pairs one Condition with the operator that joins it to the next entry in the list. The
        /// last entry's operator is still saved, but evaluation and ToString never apply it.
        /// </summary>
        public class ConditionConjuntion
        {
            private Condition _Condition;
            private ConditionConjunction _FurtherConditionConjunction;
            
            /// <summary>
            /// Defaults the link to the next term to And.
            /// </summary>
            public ConditionConjuntion(Condition c)
            {
                _Condition = c;
                _FurtherConditionConjunction = ConditionConjunction.And;
            }

            public ConditionConjuntion(Condition c,ConditionConjunction conj)
            {
                _Condition = c;
                _FurtherConditionConjunction = conj;
            }

            public Condition Condition
            {
                get { return _Condition; }
                set { _Condition = value; }
            }

            public ConditionConjunction FurtherConditionConjunction
            {
                get { return _FurtherConditionConjunction; }
                set { _FurtherConditionConjunction = value; }
            }

        }

        public List<ConditionConjuntion> Conditions
        {
            get { return _Conditions; }
            set { _Conditions = value; }
        }
        /// <summary>
        /// Folds the terms strictly left to right with no precedence, so A Or B And C is computed
        /// as (A || B) &amp;&amp; C. The operator used at step i comes from entry i-1. An empty
        /// list returns false. Because &amp;&amp; and || short-circuit, a term's handler is not
        /// called once the running result already decides that step.
        /// </summary>
        public bool ConjunctionResult()
        {
            bool b=false;
            for (int i = 0; i < _Conditions.Count; i++)
            {
                if (i == 0)
                {
                    b = _Conditions[i].Condition.ConjunctionResult();
                }
                else
                {
                    if (_Conditions[i-1].FurtherConditionConjunction == ConditionConjunction.And)
                    {
                        b = b && _Conditions[i].Condition.ConjunctionResult();
                    }
                    else
                    {
                        b = b || _Conditions[i].Condition.ConjunctionResult();
                    }

                }

            }

            return b;
        }

        /// <summary>
        /// Puts each term on its own line and adds the linking operator after every term but the
        /// last. For example, two terms give "Pump 1 Flow &gt; 2 And\nAlways\n".
        /// </summary>
        public override string ToString()
        {
            StringBuilder s=new StringBuilder();

            for (int i = 0; i < _Conditions.Count; i++)
            {
                s.Append(_Conditions[i].Condition.ToString());
                if (_Conditions.Count > 0 && i < _Conditions.Count - 1)
                {
                    s.Append(" "+_Conditions[i].FurtherConditionConjunction);
                }

                s.Append("\n");
            }
            
            return s.ToString();
        }

        /// <summary>
        /// Writes one Condition element per term under a single DrawConditidion child, with enums
        /// stored as their integer values. Load reads exactly these element and attribute names, so
        /// a rename on either side breaks the round trip.
        /// </summary>
        public void Save(XmlDocument XmlDoc, XmlNode ElementNode)
        {
            XmlNode DrawConditionNode = ElementNode.AppendChild(XmlDoc.CreateElement("DrawConditidion"));
            XmlNode ConditionNode;

            foreach (ConditionConjuntion c in _Conditions)
            {
                ConditionNode = DrawConditionNode.AppendChild(XmlDoc.CreateElement("Condition"));
                XmlAttribute Attr;

                Attr = ConditionNode.Attributes.Append( XmlDoc.CreateAttribute("Left"));
                Attr.InnerText = ((int)c.Condition.LeftCondition).ToString();

                Attr=ConditionNode.Attributes.Append(XmlDoc.CreateAttribute("Conjuntion"));
                Attr.InnerText = ((int)c.Condition.Conjunction).ToString();

                Attr = ConditionNode.Attributes.Append(XmlDoc.CreateAttribute("Right"));
                Attr.InnerText = ((int)c.Condition.RightCondition).ToString();

                // Value is written only for a fixed right operand, and Load reads it only under
                // the same test.
                if (c.Condition.RightCondition == ConditionValue.Value)
                {
                    Attr = ConditionNode.Attributes.Append(XmlDoc.CreateAttribute("Value"));
                    // float.ToString and float.Parse in Load both use the current culture, so a
                    // saved file reads back correctly under the same number format.
                    Attr.InnerText = c.Condition.Value.ToString();
                
                
                }

                Attr = ConditionNode.Attributes.Append(XmlDoc.CreateAttribute("TermConjuntion"));
                Attr.InnerText = ((int)c.FurtherConditionConjunction).ToString();
            }
        }

        /// <summary>
        /// Clears the list first, so old terms are gone even if nothing can be read.
        /// </summary>
        public void Load(XmlNode ElementNode)
        {
            _Conditions.Clear();

            try
            {
                // If the DrawConditidion child is missing, SelectSingleNode returns null, and the
                // resulting exception is caught by the outer handler, which leaves the list empty.
                XmlNodeList DrawConditionNodses = ElementNode.SelectSingleNode("DrawConditidion").SelectNodes("Condition");
                Condition c;
                ConditionConjuntion cCon;

                
                foreach (XmlNode ConditionNode in DrawConditionNodses)
                {
                    // A term with a missing attribute or an unparsable number is skipped while the
                    // rest still load. The int-to-enum casts do not check that the number is a
                    // defined member.
                    try
                    {
                        c = new Condition();

                        c.LeftCondition = (ConditionValue)int.Parse(ConditionNode.Attributes["Left"].InnerText);
                        c.RightCondition = (ConditionValue)int.Parse(ConditionNode.Attributes["Right"].InnerText);
                        c.Conjunction = (Conjunction)int.Parse(ConditionNode.Attributes["Conjuntion"].InnerText);
                        if (c.RightCondition == ConditionValue.Value)
                        {
                            c.Value = float.Parse(ConditionNode.Attributes["Value"].InnerText);

                        }
                        
                        cCon=new ConditionConjuntion(c);
                        cCon.FurtherConditionConjunction = (ConditionConjunction)int.Parse(ConditionNode.Attributes["TermConjuntion"].InnerText);
                        _Conditions.Add(cCon);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns true when every term here has a term in Compare with the same operands,
        /// comparison and Value, wherever it sits. The And/Or links and the order are ignored, and
        /// extra terms in Compare are allowed. An empty list here returns true.
        /// </summary>
        public bool Equals(DrawCondition Compare)
        {
            bool f;
            for (int i = 0; i < _Conditions.Count; i++)
            {
                f = false;

                for (int j = 0; j < Compare._Conditions.Count; j++)
                {
                   
                    if (_Conditions[i].Condition.Conjunction == Compare._Conditions[j].Condition.Conjunction &&
                        _Conditions[i].Condition.LeftCondition == Compare._Conditions[j].Condition.LeftCondition &&
                        _Conditions[i].Condition.RightCondition == Compare._Conditions[j].Condition.RightCondition &&
                        _Conditions[i].Condition.Value == Compare._Conditions[j].Condition.Value)
                    {
                        f = true;
                        break;
                    
                    }

                    
                }

                if (f == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Comparison applied between the left and right operand values.
        /// </summary>
        public enum  Conjunction
	    {
            Smaler=0,
            Greater=1,
            Equal=2,
	    }

        /// <summary>
        /// Values below 1000 name single states. From 1000 up, each thousand-wide block is one kind
        /// of device reading, and GetConditionName relies on those boundaries.
        /// </summary>
        public enum ConditionValue
        {
            MouseOver = 1,
            MouseDown = 2,
            SolvA = 4,
            SolvB = 5,
            SolvC = 6,
            SolvD=7,
            Flowing=8,
            Value=9,
            Always =10,
            AcquisitionRunning = 11,
                                   
            ValvePosition=1000,
            PumpFlow=2000,
            PumpPressure=3000,
            AutosamplerInjecting=4000,
            AutosamplerVial=5000,
            AutosamplerInjection=6000,

            // Each range above by its first member and the one after it; the offset is the ID.
            ValveBegin = ValvePosition, ValveEnd = PumpFlow,
            FlowBegin = PumpFlow, FlowEnd = PumpPressure,
            PressureBegin = PumpPressure, PressureEnd = AutosamplerInjecting,
            AutoSamplerInjectingBegin = AutosamplerInjecting, AutoSamplerInjectingEng = AutosamplerVial,
            AutoSamplerVialBegin = AutosamplerVial, AutoSamplerVialEnd = AutosamplerInjection,
            AutoSamplerInjectionBegin = AutosamplerInjection, AutoSamplerInjectionEnd = 7000,
        }

        public class Condition
        {

           # region Events
            /// <summary>
            /// If several handlers are attached, invoking the delegate returns the result of the
            /// last one.
            /// </summary>
            public event ResolveValue OnResolveValue;
            public delegate float ResolveValue(ConditionValue v);
            /// <summary>
            /// A fixed operand returns the stored float. Any other operand is resolved by the
            /// handler, or read as 0 when no handler is attached, so with no handler Equal between
            /// two live values is true.
            /// </summary>
            private float GetValue(ConditionValue v)
            {
                if (v == ConditionValue.Value)
                {
                    return _fValue;
                
                }

                if (OnResolveValue != null)
                {
                    return OnResolveValue(v);
                }
                else
                {
                    return 0;
                }
            }

          #endregion


            private float _fValue;
            private ConditionValue _LeftCondition;
            private Conjunction _Conjunction;
            private ConditionValue _RightCondition;
            
            /// <summary>
            /// The right operand and the comparison keep their zero defaults, and the comparison
            /// becomes Smaler. The term still evaluates to true because the left side is Always.
            /// </summary>
            public Condition()
            {
                _LeftCondition = ConditionValue.Always;
                
            }

            public Condition(ConditionValue left,Conjunction Conjunction,ConditionValue Right)
            {
                _LeftCondition=left;
                _Conjunction=Conjunction;
                _RightCondition=Right;
            }

            public Condition(ConditionValue left, Conjunction Conjunction, float Value)
            {
                _LeftCondition = left;
                _Conjunction = Conjunction;
                _RightCondition = ConditionValue.Value;
                _fValue = Value;
            }

            /// <summary>
            /// Always on either side makes the term true without calling the handler. For example,
            /// with left PumpFlow+1 resolved by the handler to 1.5, Greater and Value 1.0, the
            /// result is 1.5 &gt; 1.0, which is true. A comparison value outside the three cases
            /// gives false.
            /// </summary>
            public bool ConjunctionResult()
            {
                if (_LeftCondition == ConditionValue.Always || _RightCondition == ConditionValue.Always)
                {
                    return true ;    
                }
                else
                {
                    float fL = GetValue(_LeftCondition);
                    float fR = GetValue(_RightCondition);

                    switch (_Conjunction)
                    {
                        case Conjunction.Equal:
                            return (fL == fR);
                        case Conjunction.Smaler:
                            return (fL < fR);
                        case Conjunction.Greater:
                            return (fL > fR);                            
                    }
                    return false;
                }
            }
            
            public ConditionValue LeftCondition
            {
                get{return _LeftCondition;}
                set{_LeftCondition=value;}
            }

            public Conjunction Conjunction
            {
                get{return _Conjunction;}
                set{_Conjunction=value;}
            }

            public ConditionValue RightCondition
            {
                get { return _RightCondition; }
                set { _RightCondition = value; }
            }

            public float Value
            {
                get { return _fValue; }
                set { _fValue = value; }
            }

            /// <summary>
            /// An Always term prints only "Always", because its right side does not affect the
            /// result.
            /// </summary>
            public override string ToString()
            {
                if (_LeftCondition == ConditionValue.Always)
                {
                    return GetConditionName(_LeftCondition);
                
                }
                
                return GetConditionName(_LeftCondition)+" "+GetConjunctionName(_Conjunction)+" "+GetConditionName(_RightCondition);

            }

            /// <summary>
            /// Returns an empty string for a comparison number that is not one of the three
            /// members.
            /// </summary>
            private string GetConjunctionName(Conjunction c)
            {
                if (c == Conjunction.Greater)
                {
                    return ">";
                }
                else if (c == Conjunction.Smaler)
                {
                    return "<";
                }
                else if (c == Conjunction.Equal)
                {
                    return "=";
                }
                else
                {
                    return "";
                }
            }
            /// <summary>
            /// Splits a block value into device kind and index. For example, 2003 falls in
            /// 2000–2999 and gives "Pump 3 Flow". Below 1000, Value prints the stored float, and
            /// any other value prints its enum name.
            /// </summary>
            private string GetConditionName(ConditionValue c)
            {
                if ((int)c >=1000 && (int)c<2000)
                {
                    return "Valve " + ((int)c-1000).ToString() + " Position";
                
                }
                else   if ((int)c >=2000 && (int)c<3000)
                {
                    return "Pump " + ((int)c-2000).ToString() + " Flow";
                
                }
                else   if ((int)c >=3000 && (int)c<4000)
                {
                    return "Pump " + ((int)c-3000).ToString() + " Pressure";
                
                }
                else   if ((int)c >=4000 && (int)c<5000)
                {
                    return "Autosampler " + ((int)c-4000).ToString() + " Injecting";
                
                }
                else   if ((int)c >=5000 && (int)c<6000)
                {
                    return "Autosampler " + ((int)c-5000).ToString() + " Vial";
                
                }
                else   if ((int)c >=6000 && (int)c<7000)
                {
                    return "Autosampler " + ((int)c-6000).ToString() + " Injection";
                
                }
                else   if ( c== ConditionValue.Value)
                {
                    return _fValue.ToString();
                }

                else
                {
                    return c.ToString();
                }
            }
        }
    }
}
