/*
 * Carries an autosampler's ID, injecting flag, vial and injection number, with SetValue assigning
 * all four at once.
 */
namespace Visualization
{
    public interface AutosamplerValueHandler
    {
        int AutosamplerID
        {
            get;
            set;
        }

        bool Injecting
        {
            get;
            set;
        }

        int Vial
        {
            get;
            set;
        }

        int Injection
        {
            get;
            set;
        }

        void SetValue(int nID, bool bInjecting, int Vial, int Injection);
    }
}
