/*
 * A valve's ID and position; SetValue assigns both, and CustomElement resolves the position for
 * draw conditions.
 */
namespace Visualization
{
    public interface ValveData
    {
        int ValveID
        {
            get;
            set;
        }

        int Position
        {
            get;
            set;
        }

        void SetValue(int ID, int Pos);
    }
}
