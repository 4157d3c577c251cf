// Stand-in for the client's shell: logs the seed user in against the server stand-in, loads the
// module assemblies through the framework and shows the main window.
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Server.Stub;

namespace PELDEBEX.Shell
{
    public static class Program
    {
        /// <summary>The module assemblies the shell loads, beside the shell itself.</summary>
        private static readonly string[] m_moduleFiles = { "PELDEBEX.Client.Opportunity.Editor.dll", "PELDEBEX.Shell.exe" };

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(Start(new InMemoryServer()));
        }

        /// <summary>Logs in, loads the modules and returns the main window.</summary>
        public static FrmShell Start(InMemoryServer server)
        {
            ServerProvider.Server = server;
            Client.Global.Global.LoginUserId = server.LoginUserId;
            Client.Global.Global.TempPath = Path.Combine(Path.GetTempPath(), "peldebex-client");
            Directory.CreateDirectory(Client.Global.Global.TempPath);

            FrmShell shell = new FrmShell(server);
            Client.Global.Global.FrmMain = shell;

            string folder = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            foreach (string file in m_moduleFiles)
                ModuleInfoCollection.InstanceOf().LoadAssembly(Assembly.LoadFrom(Path.Combine(folder, file)));
            ModuleInfoCollection.InstanceOf()["Opportunity.Editor.Modules.OpportunityEditor"].CreateModule(true);
            return shell;
        }
    }
}
