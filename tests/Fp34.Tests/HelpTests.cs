using System;
using System.IO;
using System.Text;
using Xunit;

namespace Fp34.Tests
{
    public class HelpTests
    {
        [Fact]
        public void HelpFileLiesBesideTheProgram()
        {
            // btnHelp_Click opens "Help FP34.chm" from the working directory, the output folder.
            byte[] head = new byte[4];
            using (var help = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help FP34.chm")))
                help.Read(head, 0, 4);
            Assert.Equal("ITSF", Encoding.ASCII.GetString(head));
        }
    }
}
