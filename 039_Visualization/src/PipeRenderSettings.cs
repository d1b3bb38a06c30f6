using System;
using System.Xml;
using System.Drawing;

namespace Visualization
{
    /// <summary>
    /// contains a parameter set for rendering pipes
    /// </summary>
    public class PipeRenderSettings
    {
        private float _fPipeWidth;
        private float _fFlowSpeed;
        private float _fBorderWitdh;
        private Color _FlowBorderColor;
        private Color _NoneFlowColor;
        private Color _FlowFillColor;
        private bool _bUserAnimation;
        private Color _AmimationColor1;
        private Color _AmimationColor2;

        /// <summary>
        /// Default Konstructor
        /// </summary>
        public PipeRenderSettings()
        {
            _fPipeWidth = 3.5f;
            _fFlowSpeed = 2.0f;
            _fBorderWitdh = 3.0f;
            _FlowBorderColor = Color.Black;
            _NoneFlowColor = Color.Cyan;
            _FlowFillColor = Color.Red;
            _bUserAnimation = true;
            _AmimationColor1 = Color.White;
            _AmimationColor2 = Color.Cyan;
        }

        /// <summary>
        /// PipeWidth to use (not in raster scale!)
        /// </summary>
        public float PipeWidth
        {
            get { return _fPipeWidth; }
            set { _fPipeWidth = value; }
        }

        /// <summary>
        /// the speed of the filling to use (not in raster scale!)
        /// </summary>
        public float FlowSpeed
        {
            get { return _fFlowSpeed; }
            set { _fFlowSpeed = value; }
        }

        /// <summary>
        /// the width of the border between the this pipe and and not connected pipe or a non pipe somponent (not in raster scale!)
        /// </summary>
        public float BorderWitdh
        {
            get { return _fBorderWitdh; }
            set { _fBorderWitdh = value; }
        }

        /// <summary>
        /// The border color between the this pipe and and not connected pipe or a non pipe somponent 
        /// </summary>
        public Color FlowBorderColor
        {
            get { return _FlowBorderColor; }
            set { _FlowBorderColor = value; }
        }

        /// <summary>
        /// Color (bottom color) of the pipe when there is no flow over it 
        /// </summary>
        public Color NoneFlowColor
        {
            get { return _NoneFlowColor; }
            set { _NoneFlowColor = value; }
        }

        /// <summary>
        /// Color (top color) of the pipe when there is flow over it 
        /// </summary>
        public Color FlowFillColor
        {
            get { return _FlowFillColor; }
            set { _FlowFillColor = value; }
        }

        /// <summary>
        /// adnimate the flow over the pipe 
        /// </summary>
        public bool UseAnimation
        {
            get { return _bUserAnimation; }
            set { _bUserAnimation = value; }
        }

        /// <summary>
        /// Color 1 for the animation
        /// </summary>
        public Color AmimationColor1
        {
            get { return _AmimationColor1; }
            set { _AmimationColor1 = value; }
        }

        /// <summary>
        /// Color 2 for the animation
        /// </summary>
        public Color AmimationColor2
        {
            get { return _AmimationColor2; }
            set { _AmimationColor2 = value; }
        }

        /// <summary>
        /// Saves the current instance into an xml child node
        /// </summary>
        /// <param name="Root">the root node</param>
        /// <param name="d">the document to save into</param>
        public void Save(XmlNode Root, XmlDocument d)
        {
            // Element names written here must match the ones Load reads. The field is spelled
            // BorderWitdh but the element is BorderWidth, so renaming either side breaks files
            // that already exist.
            XmlNode myRoot = d.CreateElement("PipeRenderSettings");
            // Numbers and booleans are written with ToString without a culture, and Load parses
            // them the same way, so the text form follows the current culture on both sides.
            myRoot.AppendChild(d.CreateElement("PipeWidth")).InnerText = _fPipeWidth.ToString();
            myRoot.AppendChild(d.CreateElement("FlowSpeed")).InnerText = _fFlowSpeed.ToString();
            myRoot.AppendChild(d.CreateElement("BorderWidth")).InnerText = _fBorderWitdh.ToString();
            myRoot.AppendChild(d.CreateElement("BorderColor")).InnerText = BaseFrameItem.GetColorAsString(_FlowBorderColor);
            myRoot.AppendChild(d.CreateElement("NoneFlowColor")).InnerText = BaseFrameItem.GetColorAsString(_NoneFlowColor);
            myRoot.AppendChild(d.CreateElement("FlowFillColor")).InnerText = BaseFrameItem.GetColorAsString(_FlowFillColor);
            myRoot.AppendChild(d.CreateElement("Animated")).InnerText = _bUserAnimation.ToString();
            myRoot.AppendChild(d.CreateElement("AnimatedColor1")).InnerText = BaseFrameItem.GetColorAsString(_AmimationColor1);
            myRoot.AppendChild(d.CreateElement("AnimatedColor2")).InnerText = BaseFrameItem.GetColorAsString(_AmimationColor2);
            Root.AppendChild(myRoot);
        }

        /// <summary>
        /// loads the instance from sn xml node
        /// </summary>
        /// <param name="Root">the root node containing the data</param>
        public void Load(XmlNode Root)
        {
            // Load expects the PipeRenderSettings child that Save appends under Root. Fields are
            // assigned in order. If an element is missing or unparsable, the exception ends the
            // assignments there: earlier fields take the file values and later ones keep their
            // current values, which are the constructor defaults on a new instance.
            try
            {
                _fPipeWidth = float.Parse(Root["PipeRenderSettings"]["PipeWidth"].InnerText);
                _fFlowSpeed = float.Parse(Root["PipeRenderSettings"]["FlowSpeed"].InnerText);
                _fBorderWitdh = float.Parse(Root["PipeRenderSettings"]["BorderWidth"].InnerText);
                _FlowBorderColor = BaseFrameItem.GetColorFromString(Root["PipeRenderSettings"]["BorderColor"].InnerText);
                _NoneFlowColor = BaseFrameItem.GetColorFromString(Root["PipeRenderSettings"]["NoneFlowColor"].InnerText);
                _FlowFillColor = BaseFrameItem.GetColorFromString(Root["PipeRenderSettings"]["FlowFillColor"].InnerText);
                // bool.Parse accepts the True/False text that bool.ToString writes in Save.
                _bUserAnimation = bool.Parse(Root["PipeRenderSettings"]["Animated"].InnerText);
                _AmimationColor1 = BaseFrameItem.GetColorFromString(Root["PipeRenderSettings"]["AnimatedColor1"].InnerText);
                _AmimationColor2 = BaseFrameItem.GetColorFromString(Root["PipeRenderSettings"]["AnimatedColor2"].InnerText);
            }
            catch (Exception)
            { 
                //nothing to do
            }
        }
    }
}
