using dradavo.Desktop.FingerScanner.Configuration;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    static class Settings
    {
        /// <summary>
        /// Changes a setting of the test's config for this run; null removes it. Mono keeps the
        /// loaded config in its config system's cfg field and builds AppSettings from it on each read.
        /// </summary>
        public static void Set(string key, string value)
        {
            ConfigurationManager.GetSection("appSettings");
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            System.Configuration.Configuration config = (System.Configuration.Configuration)system.GetType().GetField("cfg", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(system);
            config.AppSettings.Settings.Remove(key);
            if (value != null)
                config.AppSettings.Settings.Add(key, value);
        }
    }

    static class Screen
    {
        /// <summary>
        /// Runs the action while a timer closes each MessageBox it opens; returns their texts.
        /// </summary>
        public static List<string> Messages(Action action)
        {
            List<string> texts = new List<string>();
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        public static T Get<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }

    /// <summary>
    /// The PushPull stand-in, hosted once on the address of the test's config.
    /// </summary>
    static class Service
    {
        private static ServiceHost host;

        public static PushPullServer.Server Start()
        {
            // As the program's start does, so that the forms' service calls don't wait on their own thread.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            if (host == null)
                host = PushPullServer.Server.Start(AppConfig.PushPullWebserviceAddress, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "readers.xml"));
            return (PushPullServer.Server)host.SingletonInstance;
        }
    }

    static class Folders
    {
        /// <summary>
        /// Writes empty template files (id_finger.pklite) into a folder of the reader.
        /// </summary>
        public static void Write(string folder, params string[] names)
        {
            Directory.CreateDirectory(folder);
            foreach (string name in names)
                File.WriteAllText(folder + name + ".pklite", "");
        }
    }
}
