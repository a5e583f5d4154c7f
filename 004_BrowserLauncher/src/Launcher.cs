/*
 * Opens the first command-line argument as a URL in a new Internet Explorer window through COM,
 * printing any error's message and exiting with code 1.
 */
namespace BrowserLauncher {
    using System;
    
    internal class Launcher {
        [STAThread()]
        private static void Main(string[] args) {
            try {
                // With no arguments this indexing throws, and the catch below reports it.
                String url = args[0];
                SHDocVw.InternetExplorer ie = new SHDocVw.InternetExplorerClass();
                Object missing = System.Type.Missing;
                ie.Navigate(url, ref missing, ref missing, ref missing, ref missing);
                ie.Visible = true;
            }
            catch (Exception e) {
                Console.Error.WriteLine(e.Message);
                Environment.ExitCode = 1;
            }
        }
    }
}
