/*
 * Exercises the event viewer window against the device that DeviceFixture starts, and, in Rules,
 * private members of AmtConsoleControl together with AmtEvent without a device. Open connects an
 * AmtSystem as the given user, builds and shows the console with a settings file in the temp
 * folder, and pumps messages until the list has the expected row count and the status strip shows
 * the log usage. Device opens a second connection through the factory so that tests can change the
 * device under the open window, by reset or freeze, before refreshing or clearing through toolbar
 * buttons that are reached by reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Intel.Manageability;
using Record = Intel.Manageability.AMT.Events.Record;
using RALSATOR.RemoteStack;
using RALSATOR.UI;
using Xunit;

namespace RALSATOR.Tests
{
    /// <summary>
    /// The event viewer, from listing the log to clearing it, against the device stand-in, whose
    /// log holds six records (information, non-critical, critical, critical, non-recoverable,
    /// non-critical), and the rules it rests on: severity icons, CSV quoting and the texts of a
    /// record.
    /// </summary>
    public class EventLogTests
    {
        /// <summary>
        /// Includes Static so that the same flags find the static EscapeString as well as instance
        /// members.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public EventLogTests()
        {
            new ResourceInitializer();
        }

        #region Helpers

        /// <summary>
        /// The main window logged in to the device as the user, shown, once its log is listed.
        /// </summary>
        internal static AmtConsoleControl Open(string user, string password, int rows)
        {
            AmtSystem system = new AmtSystem(801);
            Exception exception;
            Assert.True(system.Connect(user, password, "127.0.0.1", null, 0, out exception));
            // Settings go to a fixed file in the temp folder, which every test that calls Open
            // shares.
            AmtConsoleControl console = new AmtConsoleControl(801, Path.Combine(Path.GetTempPath(), "events-console.xml"), system);
            console.Show();
            // Both conditions are needed: the rows and the status text are filled separately, and
            // the status stays null until an item shows the log usage.
            WaitFor(() => List(console).Items.Count == rows && Status(console) != null);
            return console;
        }

        /// <summary>
        /// Closes the window. Its Application.ExitThread leaves a quit message behind under Mono,
        /// which would end the next message loop of this thread at once.
        /// </summary>
        internal static void Close(AmtConsoleControl console)
        {
            console.Close();
            Application.DoEvents();
        }

        internal static void WaitFor(Func<bool> done)
        {
            // Polls every 20 ms for up to 20 seconds, pumping messages so that background results
            // reach the controls, and fails with timed out once the deadline passes.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        internal static T Field<T>(object o, string name)
        {
            // Looks the field up by name on the object's runtime type; Private covers non-public
            // instance and static fields.
            return (T)o.GetType().GetField(name, Private).GetValue(o);
        }

        private static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, Private).Invoke(o, args);
        }

        private static ListView List(AmtConsoleControl console)
        {
            return Field<ListView>(console, "_listEvents");
        }

        private static string Status(AmtConsoleControl console)
        {
            // Takes the first status item whose text starts with Event log, or null while there is
            // none.
            return Field<StatusStrip>(console, "_statusStrip").Items.Cast<ToolStripItem>().Select(i => i.Text).FirstOrDefault(t => t.StartsWith("Event log"));
        }

        private static string[] Row(ListViewItem item)
        {
            // The first sub-item is the item's own text, so Row starts with the severity column.
            return item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        /// <summary>
        /// Answers the RemoveEventsDialog that the next Remove All opens with the named button.
        /// </summary>
        private static void RemoveAll(AmtConsoleControl console, string button)
        {
            EventHandler answer = null;
            // Attached before the click so that the dialog is answered on an idle once it is
            // visible; the handler detaches itself before clicking, so each call answers one
            // dialog.
            answer = (sender, e) =>
            {
                Form dialog = Application.OpenForms.OfType<RemoveEventsDialog>().FirstOrDefault();
                if (dialog != null && dialog.Visible)
                {
                    Application.Idle -= answer;
                    ((Button)dialog.Controls[button]).PerformClick();
                }
            };
            Application.Idle += answer;
            Field<ToolStripButton>(console, "_tsbRemoveAll").PerformClick();
        }

        private static RALSATORInstance Device()
        {
            // A connection of its own, separate from the console's session, used to change the
            // device under the open window.
            return AMTInstanceFactory.CreateEX(new ConnectionInfoEX("127.0.0.1", DeviceFixture.AdminUser, DeviceFixture.AdminPassword,
                false, "", ConnectionInfoEX.AuthMethod.BASIC, null, null, null, 10000));
        }

        private static Record NewRecord(byte eventType, byte offset)
        {
            // Record is built through its non-public constructor, and its event type and offset
            // are then set by reflection.
            Record record = (Record)Activator.CreateInstance(typeof(Record), true);
            typeof(Record).GetProperty("EventType").SetValue(record, eventType);
            typeof(Record).GetProperty("EventOffset").SetValue(record, offset);
            return record;
        }

        #endregion

        #region Jobs

        [Fact]
        public void TheLogIsListedWithIconTimeEntityDescriptionAndUsedOfTotal()
        {
            using (new DeviceFixture())
            using (AmtConsoleControl console = Open(DeviceFixture.AdminUser, DeviceFixture.AdminPassword, 6))
            {
                // Row 2 is the first critical record; its time is shown in local time and
                // formatted with the resource culture.
                ListViewItem critical = List(console).Items[2];
                Assert.Equal(new[] { "Critical", new DateTime(2024, 3, 4, 11, 2, 3, DateTimeKind.Utc).ToLocalTime().ToString(AmtResourceProxy.Instance.CultureInfo),
                    "Processor", "Temperature, Upper critical - going high" }, Row(critical));
                Assert.Equal(5, critical.ImageIndex);
                // Each record's icon index follows its severity, so the two critical records share
                // 5 and the two non-critical ones share 4.
                Assert.Equal(new[] { 2, 4, 5, 5, 6, 4 }, List(console).Items.Cast<ListViewItem>().Select(i => i.ImageIndex));
                Assert.Equal("Event log: 6 of 390 records used", Status(console));
                Close(console);
            }
        }

        [Fact]
        public void SelectingARowShowsItsDetails()
        {
            using (new DeviceFixture())
            using (AmtConsoleControl console = Open(DeviceFixture.AdminUser, DeviceFixture.AdminPassword, 6))
            {
                // Selecting row 1 fills the detail labels; waiting on the severity label lets them
                // update before the others are read.
                List(console).Items[1].Selected = true;
                WaitFor(() => Field<Label>(console, "_lblEventSeverity").Text == "Non-critical");
                string[] labels = { "_lblSensorType", "_lblEventType", "_lblEventOffset", "_lblSensorDevice", "_lblSensorNumber", "_lblEntity", "_lblEventData" };
                Assert.Equal(new[] { "Fan", "Threshold", "Lower critical - going low", "Device 1", "Sensor 2", "Fan / cooling device", "50 02 05 00 00 00 00 00" },
                    labels.Select(l => Field<Label>(console, l).Text));
                Close(console);
            }
        }

        [Fact]
        public void RefreshListsWhatTheDeviceLoggedSince()
        {
            using (new DeviceFixture())
            using (AmtConsoleControl console = Open(DeviceFixture.AdminUser, DeviceFixture.AdminPassword, 6))
            {
                RALSATORInstance device = Device();
                // A reset adds one record, which is awaited on the device before Refresh is
                // clicked.
                device.Power.Reset();
                WaitFor(() => device.Events.Log.GetCurrentNumberOfRecords() == 7);
                Field<ToolStripButton>(console, "_tsbRefresh").PerformClick();
                WaitFor(() => List(console).Items.Count == 7 && Status(console) == "Event log: 7 of 390 records used");
                // The added record is the seventh row, and column 3 holds its description.
                Assert.Equal("System firmware progress, Sensor-specific offset 2", Row(List(console).Items[6])[3]);
                Close(console);
            }
        }

        [Fact]
        public void SaveWritesTabSeparatedTextAndSemicolonSeparatedCsv()
        {
            string txt = Path.Combine(Path.GetTempPath(), "events-log.txt");
            string csv = Path.Combine(Path.GetTempPath(), "events-log.csv");
            using (new DeviceFixture())
            using (AmtConsoleControl console = Open(DeviceFixture.AdminUser, DeviceFixture.AdminPassword, 6))
            {
                Field<SaveFileDialog>(console, "_saveFileDialog").FileName = txt;
                // SaveEventsToFile is private and writes to the dialog's file name; the two calls
                // differ only in that name, and the .txt and .csv files come out in different
                // formats.
                Call(console, "SaveEventsToFile");
                Field<SaveFileDialog>(console, "_saveFileDialog").FileName = csv;
                Call(console, "SaveEventsToFile");
                Close(console);
            }
            string[] text = File.ReadAllLines(txt);
            // Seven lines, a header and the six records, with 12 tab-separated fields in each.
            Assert.Equal(7, text.Length);
            Assert.Equal(12, text[0].Split('\t').Length);
            Assert.Equal(new[] { "Critical", "Processor", "Temperature, Upper critical - going high", "Temperature", "Threshold",
                "Upper critical - going high", "Device 1", "Sensor 1", "50 5F 5A 00 00 00 00 00" }, text[3].Split('\t').Where((f, i) => i != 1 && i != 7 && i != 10));
            Assert.StartsWith("Severity;Time;Entity;Description;", File.ReadAllLines(csv)[0]);
            // In the CSV the description is quoted because it contains a comma.
            Assert.Contains(";Processor;\"Temperature, Upper critical - going high\";Temperature;Threshold;", File.ReadAllLines(csv)[3]);
        }

        [Fact]
        public void RemoveAllClearsTheLogButNotAFrozenOneAndCancelKeepsIt()
        {
            using (new DeviceFixture())
            using (AmtConsoleControl console = Open(DeviceFixture.AdminUser, DeviceFixture.AdminPassword, 6))
            {
                RALSATORInstance device = Device();
                // Cancel leaves the log untouched.
                RemoveAll(console, "_btnCancel");
                // While the log is frozen, the clear answered with _btnNo leaves all six records;
                // the Refresh button becoming enabled again marks the end of the operation.
                device.Events.Log.FreezeLog(true);
                RemoveAll(console, "_btnNo");
                WaitFor(() => Field<ToolStripButton>(console, "_tsbRefresh").Enabled);
                Assert.Equal(6, device.Events.Log.GetCurrentNumberOfRecords());
                Assert.Equal(6, List(console).Items.Count);

                device.Events.Log.FreezeLog(false);
                // Once the log is unfrozen, the same answer empties it, both on the device and in
                // the window.
                RemoveAll(console, "_btnNo");
                WaitFor(() => List(console).Items.Count == 0 && Status(console) == "Event log: 0 of 390 records used");
                Assert.Equal(0, device.Events.Log.GetCurrentNumberOfRecords());
                Close(console);
            }
        }

        [Fact]
        public void AReaderSeesTheLogButCannotClearOrFilter()
        {
            using (new DeviceFixture())
            using (AmtConsoleControl console = Open("reader", "Re@der123", 6))
            {
                // A reader's window disables Remove All and Filters but still lets the log be
                // saved.
                Assert.False(Field<ToolStripButton>(console, "_tsbRemoveAll").Enabled);
                Assert.False(Field<ToolStripButton>(console, "_tsbFilters").Enabled);
                Assert.True(Field<ToolStripButton>(console, "_tsbSaveToFile").Enabled);

                // The device refuses a reader's clear, freeze and subscription list.
                AmtEventManager events = Field<AmtSystem>(console, "_amtSystem").Events;
                Assert.Equal(AmtCallStatus.INVALID_PARAMETER, events.ClearLog());
                Assert.Equal(AmtCallStatus.INVALID_PARAMETER, events.FreezeEventLog(true));
                Assert.Empty(events.GetEventFilters(true));
                Close(console);
            }
        }

        #endregion

        #region Rules

        [Fact]
        public void EachSeverityHasItsIconAndOthersTheUnspecifiedOne()
        {
            // No device is used: the console gets a null settings path and an unconnected
            // AmtSystem, only so that BuildImageIndex can be called.
            using (AmtConsoleControl console = new AmtConsoleControl(802, null, new AmtSystem(802)))
            {
                byte[] severities = { 0, 1, 2, 4, 8, 16, 32, 0x0C, 0x40 };
                // The single bits 1 to 32 map to icons 1 to 6 and 0 maps to 0; the combined value
                // 0x0C and the value 0x40 fall back to 0, the unspecified icon.
                Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 0, 0 }, severities.Select(s => (int)Call(console, "BuildImageIndex", s)));
            }
        }

        [Fact]
        public void CsvQuotesAFieldWithASemicolonCommaOrQuoteAndDoublesTheQuotes()
        {
            // QuoteMethod is a private nested enum, parsed from a member name on each call of the
            // private static EscapeString.
            Type quote = typeof(AmtConsoleControl).GetNestedType("QuoteMethod", BindingFlags.NonPublic);
            Func<string, string, string> escape = (text, method) =>
                (string)typeof(AmtConsoleControl).GetMethod("EscapeString", Private).Invoke(null, new[] { text, Enum.Parse(quote, method) });
            // IfRequired quotes a field that has a semicolon and doubles any inner quotes, plain
            // text is left as it is, and DontQuote leaves even a semicolon unquoted.
            Assert.Equal("\"a;b\"", escape("a;b", "IfRequired"));
            Assert.Equal("\"He said \"\"hi\"\"\"", escape("He said \"hi\"", "IfRequired"));
            Assert.Equal("plain", escape("plain", "IfRequired"));
            Assert.Equal("a;b", escape("a;b", "DontQuote"));
        }

        [Fact]
        public void AnOffsetItsEventTypeDoesNotListShowsAsItsNumberAndNoDataAsNothing()
        {
            // Event type 0x30 lists no text for offset 3, so EventOffsetStr is the number itself,
            // and with no data set EventDataStr is empty.
            AmtEvent unlisted = new AmtEvent(NewRecord(0x30, 3));
            Assert.Equal(new[] { "3", "" }, new[] { unlisted.EventOffsetStr, unlisted.EventDataStr });
        }

        #endregion
    }
}
