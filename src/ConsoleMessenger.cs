/*
 * Writes errors to standard error and info to standard output, one line per message, using the
 * console writers captured at construction.
 */
using System.IO;

namespace MakeWindowFullscreen
{
    class ConsoleMessenger : IUserMessenger
    {
        private TextWriter errorOutput;
        private TextWriter infoOutput;

        public ConsoleMessenger()
        {
            this.errorOutput = System.Console.Error;
            this.infoOutput = System.Console.Out;
        }

        public void ShowError(string message)
        {
            errorOutput.WriteLine(message);
        }

        public void ShowInfo(string message)
        {
            infoOutput.WriteLine(message);
        }
    }
}
