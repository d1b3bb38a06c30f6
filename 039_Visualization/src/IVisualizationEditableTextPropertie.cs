/*
 * Declares a readable and writable Text string for editable text items.
 */
namespace Visualization
{
    public interface IVisualizationEditableTextPropertie
    {
        string Text
        {
            get;
            set;
        }
    }
}
