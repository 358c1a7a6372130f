using System.IO;
using System.Reflection;
using Xunit;

namespace MakeWindowFullscreen.Tests
{
    /// <summary>
    /// The help and licence texts, read from the program's resources by the names App uses.
    /// </summary>
    public class EmbeddedTextTests
    {
        /// <summary>
        /// ProcessWindow needs no WPF, so its assembly loads under Mono where App's cannot.
        /// </summary>
        private static string ReadText(string suffix)
        {
            Assembly assembly = typeof(ProcessWindow).Assembly;
            using (var textStream = assembly.GetManifestResourceStream(assembly.GetName().Name + suffix))
            using (var textStreamReader = new StreamReader(textStream))
            {
                return textStreamReader.ReadToEnd();
            }
        }

        [Fact]
        public void HelpFormatsWithTheExecutableName()
        {
            string helpText = string.Format(ReadText(".Usage.txt"), "Renamed.exe");

            Assert.Contains("Renamed.exe", helpText);
        }

        [Fact]
        public void LicenseIsNotEmpty()
        {
            Assert.NotEmpty(ReadText(".License.txt").Trim());
        }
    }
}
