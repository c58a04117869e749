/*
 * Starts the program through its non-public Program.Main and checks the main window it shows. The
 * window is inspected from Run's answer, then closed.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Fp34.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainShowsTheMainWindowWithBuildDisabled()
        {
            Form1 shown = null;
            bool buildEnabled = true;
            MethodInfo main = typeof(Form1).Assembly.GetType("Fp34.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            Ui.Run(() => main.Invoke(null, null), form =>
            {
                shown = form as Form1;
                // The build button is read while the window is still open, and it must start
                // disabled.
                buildEnabled = Ui.Get<Button>(form, "btnDrawKorr").Enabled;
                form.Close();
            });

            Assert.NotNull(shown);
            // Both child forms must already exist once the main window has been shown.
            Assert.NotNull(Ui.Get<frmPribor>(shown, "frPribor"));
            Assert.NotNull(Ui.Get<frmViewTable>(shown, "frViewTable"));
            Assert.False(buildEnabled);
        }
    }
}
