/*
 * Reads the command line at startup and either resizes the windows of a named process or opens the
 * main window. Options are collected into locals for process name, 1-based instance, area and the
 * help and license flags, with a two-argument and a six-argument shortcut tried before the general
 * loop. Each validation failure shows a message through the current messenger and shuts down with
 * its own exit code. Matching processes are ordered by start time and narrowed to one when an
 * instance is set. Each of their windows goes to a modifier that fills the given area or the
 * window's monitor; without a process name, messenger and modifier go to the main window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Diagnostics;
using MakeWindowFullscreen.WinApi;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace MakeWindowFullscreen
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Starts as modal message windows; the output option can replace it while arguments are
        /// parsed, so messages for arguments before that option still use windows. For example, "-X
        /// -O none" still shows the unrecognized-parameter error in a window.
        /// </summary>
        private IUserMessenger messenger = new WindowMessenger();
        
        /// <summary>
        /// Loads the usage text embedded under the assembly name plus ".Usage.txt" and shows it as
        /// info with {0} replaced by the executable's file name, so a path ending in \app.exe gives
        /// app.exe. The text goes through string.Format, so any literal braces in it must be
        /// doubled or formatting throws.
        /// </summary>
        private void ShowHelp(string executablePath)
        {
            string executableFileName = Path.GetFileName(executablePath);
            
            string helpString;
            Assembly assembly = this.GetType().Assembly;
            using (var helpTextStream = assembly.GetManifestResourceStream(assembly.GetName().Name + ".Usage.txt"))
            using (var helpTextStreamReader = new StreamReader(helpTextStream))
            {
                helpString = helpTextStreamReader.ReadToEnd();
            }

            string messageText = string.Format(helpString, executableFileName);
            this.messenger.ShowInfo(messageText);
        }

        private void ShowError(string message)
        {
            this.messenger.ShowError(message);
        }

        /// <summary>
        /// Control leaves by one of three routes: an error or help path that calls Shutdown and
        /// returns, a process path that modifies windows and then calls Shutdown, or the
        /// fall-through that shows the main window.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Message dialogs shown before the main window must not end the application when they
            // close, so every command-line path calls Shutdown with its own exit code.
            this.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            IProcessWindowModifier processWindowModifier = null;
            // Element 0 is the executable path, so options start at index 1, and that path is what
            // ShowHelp formats.
            var arguments = Environment.GetCommandLineArgs();
            if (arguments != null && arguments.Length > 1)
            {
                string processName = null;
                int? instance = null;
                Rectangle? area = null;
                bool showHelp = false;
                bool showLicense = false;
                bool argumentsHandled = false;
                // A single argument is either a license or help flag, left for the general loop
                // below, or a bare process name that makes every matching process fullscreen.
                if (arguments.Length == 2)
                {
                    switch (arguments[1].ToUpperInvariant())
                    {
                        case "-L":
                        case "/L":
                        case "-LICENSE":
                        case "/LICENSE":
                        case "-?":
                        case "/?":
                            break;
                        default:
                            // Must be the process name.
                            processName = arguments[1];
                            // Only an empty argument, such as "" on the command line, gets here
                            // with an empty name; it exits with code 1.
                            if (string.IsNullOrEmpty(processName))
                            {
                                ShowError("Expected a process name.");
                                Shutdown(1);
                                return;
                            }
                            // Marks the arguments as fully handled so the option loop is skipped.
                            argumentsHandled = true;
                            break;
                    }
                }
                else if (arguments.Length == 6)
                {
                    // Check for trying to input a process name without the flag; the area option's
                    // own flag is not a process name and is left to the full parser below.
                    if (!string.IsNullOrEmpty(arguments[1]) && !new[] { "-A", "/A", "-AREA", "/AREA" }.Contains(arguments[1].ToUpperInvariant()))
                    {
                        // Shortcut form of name, left, top, width, height: "notepad 0 0 800 600"
                        // sets process notepad, area (0,0,800,600) and instance 1 without any
                        // flags. If any of the four values fails to parse, the general loop below
                        // rejects the bare name as unrecognized with code 11.
                        int left, top, width, height;
                        if (Int32.TryParse(arguments[2], out left) && Int32.TryParse(arguments[3], out top) &&
                            Int32.TryParse(arguments[4], out width) && Int32.TryParse(arguments[5], out height))
                        {
                            processName = arguments[1];
                            area = new Rectangle(left, top, width, height);
                            instance = 1;
                            argumentsHandled = true;
                        }
                    }
                }
                if (!argumentsHandled)
                {
                    // Each option that takes values advances i past them, so the loop's own
                    // increment lands on the next flag; options may come in any order, and a later
                    // value of the same option replaces an earlier one.
                    for (int i = 1; i < arguments.Length; i++)
                    {
                        switch (arguments[i].ToUpperInvariant())
                        {
                            // An empty argument is rejected with code 10, and the message gives
                            // its index.
                            case "":
                                ShowError(string.Format("Expected a parameter at index {0}.", i));
                                Shutdown(10);
                                return;
                            case "-A":
                            case "/A":
                            case "-AREA":
                            case "/AREA":
                                // Four values must follow the flag: with the flag at i = 1, Length
                                // 5 gives 5 <= 5 and fails with code 2, while Length 6 leaves
                                // indices 2 to 5 for the numbers.
                                if (arguments.Length <= i + 4)
                                {
                                    ShowError(string.Format("Expected left, top, width, and height arguments following the {0} parameter.", arguments[i]));
                                    Shutdown(2);
                                    return;
                                }
                                else
                                {
                                    int left, top, width, height;
                                    if (Int32.TryParse(arguments[i + 1], out left) &&
                                        Int32.TryParse(arguments[i + 2], out top) &&
                                        Int32.TryParse(arguments[i + 3], out width) &&
                                        Int32.TryParse(arguments[i + 4], out height))
                                    {
                                        area = new Rectangle(left, top, width, height);
                                        // Fills only an unset instance, so "-I 2 -A 0 0 800 600"
                                        // keeps instance 2; "-A 0 0 800 600 -I 2" reaches the same
                                        // result because -I overwrites.
                                        if (!instance.HasValue)
                                        {
                                            // Default to first.
                                            instance = 1;
                                        }
                                        // Skips the four numbers just read; the loop's increment
                                        // then moves past the last of them.
                                        i += 4;
                                    }
                                    else
                                    {
                                        ShowError(string.Format("Expected four numeric values for the left, top, width, and height arguments following the {0} parameter.", arguments[i]));
                                        Shutdown(3);
                                        return;
                                    }
                                }
                                break;
                            case "-I":
                            case "/I":
                            case "-INDEX":
                            case "/INDEX":
                                // -I N where N is the Nth (1-based) process discovered (based on StartTime).
                                if (arguments.Length == i + 1)
                                {
                                    ShowError(string.Format("Expected index argument following the {0} parameter.", arguments[i]));
                                    Shutdown(4);
                                    return;
                                }
                                else
                                {
                                    // A non-numeric value exits with code 5 and a value below 1
                                    // with code 6, so a set instance is always at least 1.
                                    int indexArg;
                                    if (Int32.TryParse(arguments[i + 1], out indexArg))
                                    {
                                        if (indexArg < 1)
                                        {
                                            ShowError(string.Format("The value of the index argument following the {0} parameter must be a positive number.", arguments[i]));
                                            Shutdown(6);
                                            return;
                                        }
                                        instance = indexArg;
                                        i++;
                                    }
                                    else
                                    {
                                        ShowError(string.Format("Expected a numeric value for the index argument following the {0} parameter.", arguments[i]));
                                        Shutdown(5);
                                        return;
                                    }
                                }
                                break;
                            case "-P":
                            case "/P":
                            case "-PROCESS":
                            case "/PROCESS":
                                // The next argument is taken as the name verbatim, even if it
                                // looks like a flag; code 7 when nothing follows.
                                if (arguments.Length == i + 1)
                                {
                                    ShowError(string.Format("Expected a process name argument following the {0} parameter.", arguments[i]));
                                    Shutdown(7);
                                    return;
                                }
                                else
                                {
                                    processName = arguments[i + 1];
                                    i++;
                                }
                                break;
                            case "-O":
                            case "/O":
                            case "-OUTPUT":
                            case "/OUTPUT":
                                if (arguments.Length == i + 1)
                                {
                                    ShowError(string.Format("Expected an output mode argument following the {0} parameter.", arguments[i]));
                                    Shutdown(8);
                                    return;
                                }
                                else
                                {
                                    // Matched case-insensitively; the new messenger handles every
                                    // message from here on, including later parse errors and the
                                    // dialogs on the final paths.
                                    switch (arguments[i + 1].ToUpperInvariant())
                                    {
                                        case "NONE":
                                            this.messenger = new NullMessenger();
                                            break;
                                        case "WINDOW":
                                            this.messenger = new WindowMessenger();
                                            break;
                                        default:
                                            ShowError(string.Format("Unrecognized output mode argument following the {0} parameter; valid values are \"window\" or \"none\".",
                                                arguments[i]));
                                            Shutdown(9);
                                            return;
                                    }

                                    i++;
                                }
                                break;
                            case "-L":
                            case "/L":
                            case "-LICENSE":
                            case "/LICENSE":
                                // License and help are only recorded here and acted on after
                                // parsing ends, so every other argument is still validated first.
                                showLicense = true;
                                break;
                            case "-?":
                            case "/?":
                                showHelp = true;
                                break;
                            default:
                                ShowError(string.Format("Unrecognized parameter: {0}", arguments[i]));
                                Shutdown(11);
                                return;
                        }
                    }
                }

                // Help takes precedence: with both flags set only the usage text is shown, nothing
                // is modified, and the exit code is 0.
                if (showHelp)
                {
                    this.ShowHelp(arguments[0]);
                    Shutdown();
                    return;
                }
                else if (showLicense)
                {
                    // Unlike help, the license does not end the run: after it is shown, a named
                    // process is still modified or the main window still opens.
                    string licenseString;
                    Assembly assembly = this.GetType().Assembly;
                    using (var licenseTextStream = assembly.GetManifestResourceStream(assembly.GetName().Name + ".License.txt"))
                    using (var licenseTextStreamReader = new StreamReader(licenseTextStream))
                    {
                        licenseString = licenseTextStreamReader.ReadToEnd();
                    }
            
                    this.messenger.ShowInfo(licenseString);
                }

                // Chosen for both paths: the process path below applies it directly, and the
                // no-process path passes it to the main window.
                if (area.HasValue)
                    processWindowModifier = new AreaProcessWindowModifier(area.Value);
                else
                    processWindowModifier = new FullscreenProcessWindowModifier();

                if (!string.IsNullOrEmpty(processName))
                {
                    // Process.GetProcessesByName() does not guarantee process ordering.
                    var processes = Process.GetProcessesByName(processName).OrderBy(item => item.StartTime);
                    // OrderBy is deferred, so the sort by start time runs again each time the
                    // sequence is enumerated below; no match exits with code 13.
                    if (!processes.Any())
                    {
                        ShowError(string.Format("No process with the name \"{0}\" was found.", processName));
                        Shutdown(13);
                        return;
                    }

                    IEnumerable<Process> processCollection;
                    // With an instance only the Nth oldest process is used; a plain process name
                    // leaves it unset, and then every matching process is modified.
                    if (instance.HasValue)
                    {
                        int count = processes.Count();
                        if (count < instance.Value)
                        {
                            // Builds an English ordinal for the error: 11 to 19, and also 111 or
                            // 212, take "th"; otherwise the last digit decides, so 1 gives "1st",
                            // 22 gives "22nd", 103 gives "103rd" and 12 gives "12th".
                            int instanceMod100 = instance.Value % 100;
                            string suffix;
                            if (instanceMod100 > 10 && instanceMod100 < 20)
                            {
                                suffix = "th";
                            }
                            else
                            {
                                instanceMod100 = instanceMod100 % 10;
                                if (instanceMod100 == 1)
                                {
                                    suffix = "st";
                                }
                                else if (instanceMod100 == 2)
                                {
                                    suffix = "nd";
                                }
                                else if (instanceMod100 == 3)
                                {
                                    suffix = "rd";
                                }
                                else
                                {
                                    suffix = "th";
                                }
                            }

                            string processCountPhrase;
                            // Chooses verb and plural for the count, so instance 3 with two
                            // matches reads "Unable to find the 3rd process ... there are only 2
                            // processes with that name." and exits with code 14.
                            switch (count)
                            {
                                case 0:
                                    processCountPhrase = "are no processes";
                                    break;
                                case 1:
                                    processCountPhrase = "is only 1 process";
                                    break;
                                default:
                                    processCountPhrase = string.Format("are only {0} processes", count);
                                    break;
                            }
                            ShowError(string.Format("Unable to find the {1}{2} process with name \"{0}\"; there {3} with that name.", processName, instance.Value, suffix,
                                processCountPhrase));
                            Shutdown(14);
                            return;
                        }
                        // The instance is 1-based: for instance 2 of three matches,
                        // Skip(1).Take(1) yields the second-oldest process.
                        processCollection = processes.Skip(instance.Value - 1).Take(1);
                    }
                    else
                    {
                        processCollection = processes;
                    }

                    foreach (var item in processCollection)
                    {
                        // Each top-level window the process owns is changed, not only its main
                        // window.
                        var windows = ProcessWindow.GetWindowsForProcess(item);
                        foreach (var window in windows)
                        {
                            processWindowModifier.Modify(window);
                        }
                    }

                    // The job is done, so the main window below is not created.
                    Shutdown();
                    return;
                }
            }

            // Still null only when no arguments beyond the executable path were given, because the
            // argument block sets it on every path that reaches here.
            if (processWindowModifier == null)
                processWindowModifier = new FullscreenProcessWindowModifier();

            // From here the usual lifetime applies: closing the last open window ends the
            // application.
            this.ShutdownMode = ShutdownMode.OnLastWindowClose;
            this.MainWindow = new MainWindow(this.messenger, processWindowModifier);
            this.MainWindow.Show();
        }

        /// <summary>
        /// Reports an unhandled UI-thread exception through the current messenger, so it is silent
        /// in output mode none; formatting the exception includes its type, message and stack
        /// trace.
        /// </summary>
        private void Application_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            string messageText = string.Format("An unexpected error occurred: {0}", e.Exception);
            this.messenger.ShowError(messageText);
        }
    }
}
