using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ContactsMenu;
using GH1x00Configurator.Common.GUI;
using GH1x00Configurator.Common.Plugins;
using GH1x00Configurator.DataStorage;
using Xunit;
using DbContacts = GH1x00Configurator.Common.DB.Contacts;

namespace GH1x00Configurator.Tests.Contacts
{
    /// <summary>
    /// The Contacts tab as the program joins it: the plugin's panel on a form, its buttons clicked and the
    /// dialogs they open answered, the result read from the grid and the database.
    /// </summary>
    [Collection(TestEnvironment.Name)]
    public sealed class ContactsTests : IDisposable
    {
        /// <summary>
        /// Public is included so one flag set finds a member whatever its access.
        /// </summary>
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        static int imeiSeed = 1000;
        readonly Form form = new Form();
        readonly PluginsUserControl panel;
        readonly DataGridView grid;
        /// <summary>
        /// A new folder per test instance keeps the CSV files of different tests apart.
        /// </summary>
        readonly string folder = Path.Combine(TestEnvironment.CommonDocuments, Guid.NewGuid().ToString("N"));

        public ContactsTests()
        {
            StorageAccess.Initialize();
            Directory.CreateDirectory(folder);
            panel = new ContactsSMS().MenuItems["Contacts"];
            panel.Dock = DockStyle.Fill;
            form.Controls.Add(panel);
            // The form is shown so the controls are laid out and have real bounds and selection.
            form.Show();
            grid = Field<DataGridView>("dataGridContacts");
        }

        public void Dispose()
        {
            // The panel stays subscribed to the contacts events for the life of the program; drop it here.
            foreach (string name in new[] { "_contactCreated", "_contactRemoved", "_contactChanged" })
            {
                FieldInfo field = typeof(DbContacts).GetField(name, Private);
                var handler = (Delegate)field.GetValue(DbContacts.Instance);
                // The invocation list is taken from the original delegate once, so removing from
                // the variable does not disturb the loop.
                foreach (Delegate d in handler?.GetInvocationList() ?? new Delegate[0])
                    if (d.Target == panel)
                        handler = Delegate.Remove(handler, d);
                field.SetValue(DbContacts.Instance, handler);
            }
            form.Dispose();
        }

        [Fact]
        public void NewSavesTheContactAndTheListShowsIt()
        {
            string imei = NewImei();
            Answering(() => Click("toolStripButtonNew"), Edit("Ann", "Lee", "+37060000001", imei, "Call the police"));

            int id = StorageAccess.GetContactsStorage().FindContactIdByImei(imei);
            DataRow stored = StorageAccess.GetContactsStorage().ReadContact(id).Rows[0];
            Assert.Equal(new object[] { "Ann", "Lee", "+37060000001", "Call the police" }, new[] { stored["Name"], stored["LastName"], stored["Phone"], stored["EmergencyBriefs"] });
            Assert.Equal("Ann", grid["ColumnName", Row(imei).Index].Value);
        }

        [Fact]
        public void EditButtonAndDoubleClickChangeTheSelectedContact()
        {
            string imei = NewImei();
            DbContacts.Instance.CreateContact(imei, "", "+37060000002", "", "Bob", "Kent");
            Select(imei);
            Answering(() => Click("toolStripButtonEdit"), Edit("Bea", "Kent", "+37060000002", imei, ""));
            // The row is found and selected again before the second edit.
            Select(imei);
            Answering(() => grid.GetType().GetMethod("OnCellMouseDoubleClick", Private).Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(1, Row(imei).Index, 1, 1, new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0)) }),
                Edit("Bea", "Kent", "+37060000003", imei, ""));

            DataRow stored = StorageAccess.GetContactsStorage().ReadContact(StorageAccess.GetContactsStorage().FindContactIdByImei(imei)).Rows[0];
            Assert.Equal(new object[] { "Bea", "+37060000003" }, new[] { stored["Name"], stored["Phone"] });
            Assert.Equal("+37060000003", grid["ColumnNumber", Row(imei).Index].Value);
        }

        [Fact]
        public void DeleteAsksAndRemovesOnlyTheSelectedRows()
        {
            string[] imeis = { NewImei(), NewImei(), NewImei() };
            foreach (string imei in imeis)
                DbContacts.Instance.CreateContact(imei, "", "", "", "Del", imei);
            Select(imeis[0], imeis[1]);
            string question = null;
            // Answering No must leave all three contacts.
            Answering(() => Click("toolStripButtonDelete"), MessageBoxAnswer(DialogResult.No, text => question = text));
            Assert.Equal(3, imeis.Count(i => Row(i) != null));

            Select(imeis[0], imeis[1]);
            Answering(() => Click("toolStripButtonDelete"), MessageBoxAnswer(DialogResult.Yes));

            Assert.Equal(new[] { false, false, true }, imeis.Select(i => StorageAccess.GetContactsStorage().FindContactIdByImei(i) > 0));
            Assert.Equal(new[] { false, false, true }, imeis.Select(i => Row(i) != null));
            Assert.Null(DbContacts.Instance.FindByImei(imeis[0]));
            Assert.Equal(new System.Resources.ResourceManager("ContactsMenu.Properties.Resources", typeof(PanelContacts).Assembly).GetString("ConfirmDeleteProfile"), question);
        }

        [Fact]
        public void SearchSelectsTheMatchingRowsAndCustomizeHidesAndShowsAColumn()
        {
            string imei = NewImei(), other = NewImei();
            DbContacts.Instance.CreateContact(imei, "", "", "", "Zyxwuniq", "Search");
            DbContacts.Instance.CreateContact(other, "", "", "", "Other", "Qwvutuniq");
            var box = Field<ToolStripTextBox>("toolStripTextBoxSearch");
            // The box is shown as wide as it is set, clear of the Search button.
            Assert.Equal(box.Size, box.Bounds.Size);
            Assert.False(box.Bounds.IntersectsWith(Field<ToolStripItem>("toolStripButtonSearch").Bounds));
            // Upper case against a mixed-case name checks that the search ignores case.
            box.Text = "ZYXWUNIQ";
            Click("toolStripButtonSearch");
            Assert.Equal(new[] { imei }, grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Cells["ColumnIMEI"].Value));
            Assert.Equal("Zyxwuniq", Field<TextBox>("textBoxName").Text);
            // Another part of a name, with Enter in the box.
            box.Text = "vutun";
            // '\r' is what the text box receives for Enter.
            typeof(Control).GetMethod("OnKeyPress", Private).Invoke(box.Control, new object[] { new KeyPressEventArgs('\r') });
            Assert.Equal(new[] { other }, grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Cells["ColumnIMEI"].Value));

            Click("iMEIToolStripMenuItem");
            Assert.False(grid.Columns["ColumnIMEI"].Visible);
            Click("iMEIToolStripMenuItem");
            Assert.True(grid.Columns["ColumnIMEI"].Visible);
        }

        [Fact]
        public void ImportAddsTheGoodRowsAndSkipsDuplicateAndMalformedOnes()
        {
            string known = NewImei(), good = NewImei(), longBrief = NewImei();
            DbContacts.Instance.CreateContact(known, "", "", "", "Known", "");
            string file = Csv("import.csv",
                "ColumnNumber;ColumnName;ColumnLastName;ColumnImei;EmergencyBriefs",
                "+37060000010;Good;Row;" + good + ";Brief",
                "37060000011;Long;Brief;" + longBrief + ";" + new string('b', 600),
                "+37060000012;Dup;Row;" + known + ";",
                "+3706000001x;Bad;Phone;" + NewImei() + ";",
                "+37060000014;;NoName;" + NewImei() + ";");
            string report = null;
            Answering(() => Click("toolStripButton1"), FileAnswer(file), MessageBoxAnswer(DialogResult.OK, text => report = text));

            Assert.Equal("Good", DbContacts.Instance.FindByImei(good).Name);
            Assert.Equal(512, DbContacts.Instance.FindByImei(longBrief).AlarmEventHandlingInfo.EmergencyBriefs.Length);
            Assert.Equal("Known", DbContacts.Instance.FindByImei(known).Name);
            // The report joins its lines with "\n\r" in that order.
            Assert.StartsWith("Contacts imported: 2\n\rContacts failed to import: 3", report);
            Assert.NotNull(Row(good));
        }

        [Fact]
        public void ImportOfAFileWithoutTheContactColumnsIsRefused()
        {
            string file = Csv("other.csv", "Phone;Name", "+37060000020;Nobody");
            string error = null;
            Answering(() => Click("toolStripButton1"), FileAnswer(file), MessageBoxAnswer(DialogResult.OK, text => error = text));

            Assert.Equal("Erorr occured when importing contacts. Contacts files format not supported.", error);
        }

        [Fact]
        public void ExportedRowsImportAgain()
        {
            string[] imeis = { NewImei(), NewImei() };
            DbContacts.Instance.CreateContact(imeis[0], "", "+37060000030", "Brief one", "Exp", "One");
            DbContacts.Instance.CreateContact(imeis[1], "", "", "", "Exp", "Two");
            string all = Path.Combine(folder, "all.csv"), selected = Path.Combine(folder, "selected.csv");
            Answering(() => Click("exportToolStripMenuItem"), FileAnswer(all), MessageBoxAnswer(DialogResult.OK));
            Select(imeis);
            Answering(() => Click("exportOnlySelectedToolStripMenuItem"), FileAnswer(selected), MessageBoxAnswer(DialogResult.OK));
            // One header line plus one line per grid row.
            Assert.Equal(grid.Rows.Count + 1, File.ReadAllLines(all).Length);
            // The header plus the two selected rows.
            Assert.Equal(3, File.ReadAllLines(selected).Length);

            Select(imeis);
            Answering(() => Click("toolStripButtonDelete"), MessageBoxAnswer(DialogResult.Yes));
            Assert.Null(DbContacts.Instance.FindByImei(imeis[0]));
            // Importing the selected file brings back the deleted contacts with their fields.
            Answering(() => Click("toolStripButton1"), FileAnswer(selected), MessageBoxAnswer(DialogResult.OK));

            var back = DbContacts.Instance.FindByImei(imeis[0]);
            Assert.Equal(new[] { "Exp", "One", "+37060000030", "Brief one" }, new[] { back.Name, back.LastName, back.Phone, back.AlarmEventHandlingInfo.EmergencyBriefs });
            Assert.Equal("Two", DbContacts.Instance.FindByImei(imeis[1]).LastName);
        }

        [Fact]
        public void EmptyNameAndMalformedPhoneAreRefusedWithTheirMessages()
        {
            string imei = NewImei();
            var edit = new ContactsEdit("", imei, "", "", "", "+3706x", "");
            edit.Show();
            // The OK handler is called directly so the validation runs without the dialog's own
            // modal loop.
            typeof(ContactsEdit).GetMethod("buttonOK_Click", Private).Invoke(edit, new object[] { edit, EventArgs.Empty });

            var errors = (ErrorProvider)typeof(ContactsEdit).GetField("errorProvider1", Private).GetValue(edit);
            var texts = new System.Resources.ResourceManager("GH1x00Configurator.Common.GUI.Properties.Resources", typeof(ContactsEdit).Assembly);
            Assert.Equal(texts.GetString("EnterName"), errors.GetError(Find<TextBox>(edit, "textBoxName")));
            Assert.Equal(texts.GetString("NumberFormatExample"), errors.GetError(Find<TextBox>(edit, "textBoxNumber")));
            // A refused edit must not create the contact.
            Assert.Null(DbContacts.Instance.FindByImei(imei));
            edit.Dispose();
        }

        // ---- helpers ----

        static string NewImei()
        {
            // Builds 15-digit IMEIs from a class-wide counter, so every call in a test run is
            // distinct: the first call gives "359000000001001".
            return "3590000" + (++imeiSeed).ToString("D8");
        }

        string Csv(string name, params string[] lines)
        {
            string file = Path.Combine(folder, name);
            File.WriteAllLines(file, lines);
            return file;
        }

        T Field<T>(string name)
        {
            return (T)typeof(PanelContacts).GetField(name, Private).GetValue(panel);
        }

        void Click(string name)
        {
            Field<ToolStripItem>(name).PerformClick();
        }

        DataGridViewRow Row(string imei)
        {
            return grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => imei.Equals(r.Cells["ColumnIMEI"].Value));
        }

        void Select(params string[] imeis)
        {
            grid.ClearSelection();
            // Moving the current cell can reset the selection, so it happens before the rows are
            // marked. The first IMEI must already be in the grid.
            grid.CurrentCell = Row(imeis[0]).Cells["ColumnName"];
            foreach (string imei in imeis)
                Row(imei).Selected = true;
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>Runs the action while a timer answers, in order, the modal dialogs it opens.</summary>
        static void Answering(Action action, params Func<Form, bool>[] answers)
        {
            var queue = new Queue<Func<Form, bool>>(answers);
            DateTime start = DateTime.Now;
            // The action blocks inside each modal loop, which keeps pumping messages, so this
            // timer still ticks on the same thread.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        // After 20 seconds any dialog left unanswered is cancelled so the test
                        // cannot hang; leftover answers then fail the assertion below.
                        if (queue.Count > 0 && queue.Peek()(open))
                            queue.Dequeue();
                        else if (DateTime.Now - start > TimeSpan.FromSeconds(20))
                            open.DialogResult = DialogResult.Cancel;
                    }
                };
                timer.Start();
                action();
            }
            Assert.Empty(queue);
        }

        static Func<Form, bool> MessageBoxAnswer(DialogResult result, Action<string> seen = null)
        {
            return form =>
            {
                // This matches the private type and field names of the runtime's message box, so
                // it depends on that implementation.
                if (form.GetType().Name != "MessageBoxForm")
                    return false;
                seen?.Invoke((string)form.GetType().GetField("msgbox_text", Private).GetValue(form));
                form.DialogResult = result;
                return true;
            };
        }

        static Func<Form, bool> FileAnswer(string path)
        {
            return form =>
            {
                // Only a file dialog's form holds its FileDialog in the private field "owner";
                // other dialogs return false and are left for a later answer.
                var dialog = form.GetType().GetField("owner", Private)?.GetValue(form) as FileDialog;
                if (dialog == null)
                    return false;
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Private).GetValue(dialog)).Text = path;
                // The private handler is called with the file name typed in, as if Open or Save
                // were pressed.
                typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Private).Invoke(dialog, new object[] { dialog, EventArgs.Empty });
                return true;
            };
        }

        static Func<Form, bool> Edit(string name, string lastName, string phone, string imei, string brief)
        {
            return form =>
            {
                // Any other modal form makes this answer wait.
                if (!(form is ContactsEdit))
                    return false;
                Find<TextBox>(form, "textBoxName").Text = name;
                Find<TextBox>(form, "textBoxLastName").Text = lastName;
                Find<TextBox>(form, "textBoxNumber").Text = phone;
                Find<TextBox>(form, "textBoxIMEI").Text = imei;
                Find<TextBox>(form, "emergencyBriefsTextBox").Text = brief;
                Find<Button>(form, "button1").PerformClick();
                return true;
            };
        }
    }
}
