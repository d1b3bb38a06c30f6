using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ChrReflect.Tests
{
    // Windows Forms under Mono crashes when two threads show forms at once: one collection runs them in turn.
    [Collection("Windows Forms")]
    public class UnhandledExceptionTests
    {
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ShowsTheMessageAndOffersQuitOnlyWhileNotTerminating(bool bIsTerminating)
        {
            using (UnhandledException dialog = new UnhandledException(new InvalidOperationException("Detector lost"), bIsTerminating))
            {
                dialog.Show();
                Control[] controls = dialog.Controls.Cast<Control>().ToArray();
                Assert.Contains(controls, c => c.Text == "Detector lost");
                Assert.Equal(!bIsTerminating, controls.OfType<Button>().Any(b => b.Visible && b.DialogResult == DialogResult.Abort));
                dialog.Close();
            }
        }
    }
}
