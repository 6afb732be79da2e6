// Stands in for the AF host program (the one that loads AF data references): it does the host's part for 018, no more.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OSIsoft.AF;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Data;
using OSIsoft.AF.Time;

namespace Telneria.Link.DataReference.AF.Example
{
    /// <summary>
    /// Does what the AF host does with the Telneria data reference, and no more: creates an attribute with the data
    /// reference and its config string, asks for its value, its values and its recorded values in a range, and reads its
    /// data pipe. The server settings given here are stored as the editor's "Save settings" stores them; with --editor,
    /// the data reference's editor is shown instead, as the host shows it when a user edits the attribute.
    /// Usage: AFHost --url=http://localhost:34216 --user=U --password=P [--signal=NAME] [--start=*-1h] [--end=*]
    ///        AFHost --editor [--start=*-1h] [--end=*]
    /// </summary>
    public static class AFHost
    {
        [STAThread]
        public static int Main(string[] args)
        {
            var options = args.Select(a => a.TrimStart('-').Split(new[] { '=' }, 2)).ToDictionary(a => a[0], a => a.Length > 1 ? a[1] : "");
            string option(string name, string otherwise) => options.TryGetValue(name, out var v) ? v : otherwise;
            var url = new Uri(option("url", "http://localhost:34216"));

            var system = new PISystems().DefaultPISystem;
            var element = system.Databases.DefaultDatabase.Elements.First();
            var attribute = element.Attributes.Add("Telneria value");
            var dataReference = new TelneriaDataReference();
            attribute.SetDataReference(dataReference);

            if (options.ContainsKey("editor"))
            {
                using (var form = (Form)Activator.CreateInstance(dataReference.EditorType, dataReference, false))
                {
                    form.ShowDialog();
                }
            }
            else
            {
                Configure(system, dataReference, url, option);
            }
            Console.WriteLine("Attribute " + attribute.GetPath() + ", config string '" + attribute.ConfigString + "'");

            var range = new AFTimeRange(new AFTime(option("start", "*-1h")), new AFTime(option("end", "*")));
            Ask("GetValue", () => Show(new[] { attribute.GetValue() }));
            Ask("GetValues " + range, () => Show(attribute.GetValues(range, 0, null)));
            Ask("RecordedValues " + range, () => Show(attribute.Data.RecordedValues(range, AFBoundaryType.Inside, null, "", false, 0)));
            using (var pipe = new AFDataPipe())
            {
                pipe.AddSignups(new List<AFAttribute> { attribute });
                Ask("Data pipe", () => string.Join(Environment.NewLine, pipe.GetUpdateEvents().Select(e => e.ToString())));
            }
            return 0;
        }

        /// <summary>Stores the server settings given, and sets the attribute to the signal given.</summary>
        private static void Configure(PISystem system, TelneriaDataReference dataReference, Uri url, Func<string, string, string> option)
        {
            var editor = new SearchEditor(dataReference);
            editor.Settings.Protocol = url.Scheme + "://";
            editor.Settings.Server = url.Host;
            editor.Settings.Port = url.Port;
            editor.Settings.User = option("user", "");
            editor.Settings.Password = option("password", "");
            editor.SaveSettings();
            Console.WriteLine("Server settings saved in " + system.Databases.ConfigurationDatabase.GetPath());

            var signal = option("signal", null);
            if (signal != null)
            {
                var found = editor.Search(signal, false);
                var item = found.FirstOrDefault(r => r.Name == signal) ?? found.FirstOrDefault()
                           ?? throw new ArgumentException("No signal named like '" + signal + "' on the server");
                dataReference.ConfigString = "seriesGuid:" + item.Id;
            }
        }

        private static string Show(IEnumerable<AFValue> values) =>
            values == null ? "(none)" : string.Join(Environment.NewLine, values.Select(v => v.Timestamp + "  " + v.Value));

        private static void Ask(string what, Func<string> call)
        {
            Console.WriteLine("-- " + what);
            try
            {
                Console.WriteLine(call());
            }
            catch (Exception e)
            {
                Console.WriteLine("refused: " + e.Message);
            }
        }
    }
}
