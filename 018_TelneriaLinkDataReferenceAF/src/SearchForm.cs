/*
 * Builds in code the editor dialog for a Telneria data reference and hands every user action to a
 * SearchEditor. The constructor fills the controls from the attribute's current configuration and
 * from the editable copy of the server settings. It lays them out as label and control rows, and
 * wires Search, result selection, Save settings and OK to handlers that all run through one error
 * wrapper. Selecting a result loads its workbook and its dependency choices. OK writes the chosen
 * result and options into the attribute, and Save settings copies the fields back and stores them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OSIsoft.AF.Asset;

namespace Telneria.Link.DataReference.AF
{
    /// <summary>
    /// The editor AF shows for a Telneria data reference (its EditorType): search the server's signals or conditions,
    /// pick one (and, for a formula over assets, the asset to swap per element), set the attribute's configuration;
    /// below, the server settings kept in the AF configuration database. The work is done by SearchEditor.
    /// </summary>
    public class SearchForm : Form
    {
        private readonly SearchEditor editor;

        private readonly TextBox searchText = new TextBox { Width = 260 };
        private readonly CheckBox conditions = new CheckBox { Text = "Conditions", AutoSize = true };
        private readonly Button searchButton = new Button { Text = "Search", AutoSize = true };
        private readonly ListBox results = new ListBox { Width = 460, Height = 160 };
        private readonly Label workbook = new Label { AutoSize = true };
        private readonly ComboBox dependencies = new ComboBox { Width = 300, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox assetPath = new TextBox { Width = 300 };
        private readonly CheckBox piTrend = new CheckBox { Text = "PI trend format", AutoSize = true };
        private readonly CheckBox removeChangeable = new CheckBox { Text = "Remove uncertain values", AutoSize = true };
        /// <summary>
        /// 86400 seconds is one day.
        /// </summary>
        private readonly NumericUpDown minPoll = new NumericUpDown { Minimum = 0, Maximum = 86400 };
        /// <summary>
        /// 525600 minutes is 365 days.
        /// </summary>
        private readonly NumericUpDown capsuleLookback = new NumericUpDown { Minimum = 0, Maximum = 525600 };

        private readonly TextBox protocol = new TextBox();
        private readonly TextBox server = new TextBox();
        private readonly NumericUpDown port = new NumericUpDown { Minimum = 1, Maximum = 65535 };
        private readonly TextBox user = new TextBox();
        private readonly TextBox password = new TextBox { UseSystemPasswordChar = true };
        private readonly TextBox datasourceClass = new TextBox();
        private readonly TextBox datasourceId = new TextBox();
        private readonly CheckBox trendFormat = new CheckBox { Text = "PI trend format by default", AutoSize = true };
        private readonly Button saveSettings = new Button { Text = "Save settings", AutoSize = true };

        private readonly Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
        private readonly Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public SearchForm(AFDataReference dataReference, bool isReadOnly)
        {
            // The cast requires AF to pass a TelneriaDataReference. SearchEditor's constructor
            // creates the attribute configuration if there is none, so editor.Current below is
            // never null.
            editor = new SearchEditor((TelneriaDataReference)dataReference);
            Text = "Telneria data reference";
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            AcceptButton = ok;
            CancelButton = cancel;

            var current = editor.Current;
            // Starts with the configured series name, so pressing Search at once lists the items
            // whose name contains it.
            searchText.Text = current.SeriesName ?? "";
            conditions.Checked = current.IsCondition;
            assetPath.Text = current.Element ?? "";
            piTrend.Checked = current.PiTrend;
            removeChangeable.Checked = current.RemoveUncertain;
            // Math.Max keeps a negative stored value from going below the control's Minimum, which
            // NumericUpDown refuses with an exception; for example, -1 becomes 0.
            minPoll.Value = Math.Max(0, current.MinPoll);
            capsuleLookback.Value = Math.Max(0, current.CapsuleLookback);

            var settings = editor.Settings;
            protocol.Text = settings.Protocol;
            server.Text = settings.Server;
            // Clamped into 1..65535 for the same reason: a stored 0 shows as 1 and 70000 as 65535,
            // and saving then stores the clamped value.
            port.Value = Math.Min(65535, Math.Max(1, settings.Port));
            user.Text = settings.User;
            password.Text = settings.Password;
            datasourceClass.Text = settings.DatasourceClass;
            datasourceId.Text = settings.DatasourceId;
            trendFormat.Checked = settings.PiTrendformat;

            var layout = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill };
            // Each call adds a label and then its control, which the two-column TableLayoutPanel
            // places side by side as the next row.
            void row(string label, Control control)
            {
                layout.Controls.Add(new Label { Text = label, AutoSize = true });
                layout.Controls.Add(control);
            }
            var searchRow = new FlowLayoutPanel { AutoSize = true };
            searchRow.Controls.AddRange(new Control[] { searchText, conditions, searchButton });
            row("Name contains", searchRow);
            row("Found", results);
            row("Workbook", workbook);
            row("Swap asset", dependencies);
            row("with the asset at", assetPath);
            row("", piTrend);
            row("", removeChangeable);
            row("Poll at most every (s)", minPoll);
            row("Capsule lookback (min)", capsuleLookback);
            row("Protocol", protocol);
            row("Server", server);
            row("Port", port);
            row("User", user);
            row("Password", password);
            row("Datasource class", datasourceClass);
            row("Datasource id", datasourceId);
            row("", trendFormat);
            row("", saveSettings);
            var buttons = new FlowLayoutPanel { AutoSize = true };
            buttons.Controls.AddRange(new Control[] { ok, cancel });
            row("", buttons);
            Controls.Add(layout);

            // Read-only mode still allows searching and selecting; only the two buttons that write
            // anything are disabled.
            ok.Enabled = !isReadOnly;
            saveSettings.Enabled = !isReadOnly;
            // Every handler goes through run, so an error from the server shows as a message box
            // and does not escape the event.
            searchButton.Click += (s, e) => run(search);
            results.SelectedIndexChanged += (s, e) => run(select);
            saveSettings.Click += (s, e) => run(save);
            ok.Click += (s, e) => run(apply);
        }

        private void run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                // The ok button's own DialogResult would close the form after the click; setting
                // None keeps the dialog open when the OK handler fails.
                DialogResult = DialogResult.None;
                MessageBox.Show(this, ex.Message, Text);
            }
        }

        private void search()
        {
            // Earlier results are dropped before the new page is added; each Result is shown
            // through ToString, that is, by its Name.
            results.Items.Clear();
            foreach (var r in editor.Search(searchText.Text, conditions.Checked))
                results.Items.Add(r);
        }

        private void select()
        {
            // The as cast gives null when nothing is selected, which leaves the workbook and
            // dependency controls empty.
            var item = results.SelectedItem as SearchEditor.Result;
            dependencies.Items.Clear();
            workbook.Text = "";
            if (item == null)
                return;
            workbook.Text = editor.Workbook(item);
            // "(none)" is a plain string, so when it is chosen the as cast in apply gives null and
            // no asset is swapped.
            dependencies.Items.Add("(none)");
            foreach (var d in editor.Dependencies(item))
                dependencies.Items.Add(d);
            // A new pick defaults to "(none)", so nothing is swapped until a dependency is chosen.
            dependencies.SelectedIndex = 0;
        }

        private void apply()
        {
            // With no result selected, OK changes nothing but still closes the dialog as OK. The
            // form does not preselect the configured item, so OK without a search keeps the old
            // configuration.
            var item = results.SelectedItem as SearchEditor.Result;
            if (item == null)
                return;
            // An empty asset path also drops the swap, even when a dependency is chosen. The
            // decimal control values are cast to int, and both maxima fit.
            editor.Apply(item, dependencies.SelectedItem as AssetDependencies, assetPath.Text, piTrend.Checked, removeChangeable.Checked,
                (int)minPoll.Value, (int)capsuleLookback.Value);
        }

        private void save()
        {
            // These edits go into the same Settings copy the editor holds. SaveSettings stores it
            // before checking connectivity, so an unreachable server reports through run after the
            // settings are already stored.
            var settings = editor.Settings;
            settings.Protocol = protocol.Text;
            settings.Server = server.Text;
            settings.Port = (int)port.Value;
            settings.User = user.Text;
            settings.Password = password.Text;
            settings.DatasourceClass = datasourceClass.Text;
            settings.DatasourceId = datasourceId.Text;
            settings.PiTrendformat = trendFormat.Checked;
            editor.SaveSettings();
        }
    }
}
