using System.Windows.Forms;

namespace ChrReflect
{
    /// <summary>
    /// Holds the program's main window while its message loop runs: StartReflect before
    /// Application.Run, EndReflect after it returns.
    /// </summary>
    public static class ReflectionControl
    {
        private static Form _ReflectedForm;

        public static void StartReflect(Form MainWindow)
        {
            _ReflectedForm = MainWindow;
        }

        public static void EndReflect()
        {
            _ReflectedForm = null;
        }
    }
}
