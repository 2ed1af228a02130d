// Stand-in for the MediaPortal TV Server's programs TvService.exe and SetupTv.exe: it hosts the plug-ins found in its
// folder on the in-memory database of one XML file. Written from what EPG Cleaner needs; not a copy of the real product.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SetupTv;
using TvDatabase;
using TvEngine;
using TvEngine.Events;
using TvEngine.PowerScheduler;
using TvEngine.PowerScheduler.Interfaces;
using TvLibrary.Epg;
using TvLibrary.Interfaces;
using TvService;

namespace TvServerHost
{
    public static class Program
    {
        /// <summary>TvServerHost.exe DB.xml import EPG.xml | TvServerHost.exe DB.xml setup</summary>
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length == 3 && args[1] == "import")
            {
                Import(args[0], args[2]);
                return 0;
            }
            if (args.Length == 2 && args[1] == "setup")
            {
                Setup(args[0]);
                return 0;
            }
            Console.Error.WriteLine("Usage: mono TvServerHost.exe DB.xml import EPG.xml");
            Console.Error.WriteLine("       mono TvServerHost.exe DB.xml setup");
            return 1;
        }

        /// <summary>
        /// Does the server's part of an EPG import: loads the database, starts the plug-ins, imports each channel of the
        /// EPG file and raises ImportEpgPrograms for it, waits while a standby handler disallows shutdown, stops the
        /// plug-ins and saves the database.
        /// </summary>
        public static void Import(string dbPath, string epgPath)
        {
            XmlDatabase.Load(dbPath);
            TvServerEventDispatcher events = new TvServerEventDispatcher();
            PowerScheduler powerScheduler = new PowerScheduler();
            GlobalServiceProvider.Instance.Add<ITvServerEvent>(events);
            GlobalServiceProvider.Instance.Add<IPowerScheduler>(powerScheduler);
            TVController controller = new TVController();
            List<ITvServerPlugin> plugins = LoadPlugins();
            foreach (ITvServerPlugin plugin in plugins)
            {
                Console.WriteLine("Starting plug-in {0} {1} by {2}", plugin.Name, plugin.Version, plugin.Author);
                plugin.Start(controller);
            }

            foreach (EpgChannel epgChannel in EpgImport.Read(epgPath))
            {
                EpgImport.ImportPrograms(epgChannel);
                events.Fire(new TvServerEventArgs(TvServerEventType.ImportEpgPrograms, epgChannel));
            }

            while (powerScheduler.IsShutdownDisallowed)
            {
                Thread.Sleep(100);
            }
            foreach (ITvServerPlugin plugin in plugins)
            {
                plugin.Stop();
            }
            GlobalServiceProvider.Instance.Remove<ITvServerEvent>();
            GlobalServiceProvider.Instance.Remove<IPowerScheduler>();
            controller.DeInit();
            XmlDatabase.Save();
        }

        /// <summary>
        /// Opens a window holding each plug-in's setup section in turn (OnSectionActivated when shown,
        /// OnSectionDeActivated when closing), then saves the database.
        /// </summary>
        public static void Setup(string dbPath)
        {
            XmlDatabase.Load(dbPath);
            TVController controller = new TVController();
            Application.EnableVisualStyles();
            foreach (ITvServerPlugin plugin in LoadPlugins())
            {
                using (Form form = new Form())
                {
                    SectionSettings section = plugin.Setup;
                    form.Text = "TV Server configuration - " + plugin.Name;
                    form.Size = new Size(1000, 720);
                    section.Dock = DockStyle.Fill;
                    form.Controls.Add(section);
                    form.Shown += delegate { section.OnSectionActivated(); };
                    form.FormClosing += delegate { section.OnSectionDeActivated(); };
                    Application.Run(form);
                }
            }
            controller.DeInit();
            XmlDatabase.Save();
        }

        /// <summary>An instance of each ITvServerPlugin type in the assemblies of the host's folder.</summary>
        private static List<ITvServerPlugin> LoadPlugins()
        {
            List<ITvServerPlugin> plugins = new List<ITvServerPlugin>();
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(typeof(Program).Assembly.Location), "*.dll"))
            {
                Assembly assembly;
                try
                {
                    assembly = Assembly.Load(AssemblyName.GetAssemblyName(file));
                }
                catch (BadImageFormatException)
                {
                    continue; // not a .NET assembly
                }
                if (!Array.Exists(assembly.GetReferencedAssemblies(), a => a.Name == typeof(ITvServerPlugin).Assembly.GetName().Name))
                {
                    continue;
                }
                foreach (Type type in assembly.GetTypes())
                {
                    if (typeof(ITvServerPlugin).IsAssignableFrom(type) && type.IsClass && !type.IsAbstract)
                    {
                        plugins.Add((ITvServerPlugin)Activator.CreateInstance(type));
                    }
                }
            }
            return plugins;
        }
    }
}
