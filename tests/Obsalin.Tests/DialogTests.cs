/*
 * Drives the settings form as a user would, reaching its private control fields through
 * reflection. Each test sets Text, clicks buttons and then checks the AppSession and AppSettings
 * the form was given. Every test opens its own form on a fresh session. They share static state
 * such as CT.Current, the console streams, Application.Idle and Application.OpenForms, so the
 * assembly attribute turns off parallel runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obsalin.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Fetches a private instance field by name; a misspelt name makes GetField return null so
        /// GetValue throws, and a field of another type fails the cast.
        /// </summary>
        static T Field<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static string Text(Form form, string name)
        {
            return Field<Control>(form, name).Text;
        }

        /// <summary>
        /// Setting Text raises TextChanged just as typing does, so the form's live handlers run.
        /// </summary>
        static void Type(Form form, string name, string text)
        {
            Field<Control>(form, name).Text = text;
        }

        /// <summary>
        /// Show rather than ShowDialog keeps control with the test; showing fires Load, which fills
        /// the controls from the session.
        /// </summary>
        static FrmNlbuysellComSetting Open(AppSession session)
        {
            var form = new FrmNlbuysellComSetting(session);
            form.Show();
            return form;
        }

        [Fact]
        public void OpenShowsTheSessionsSettings()
        {
            var cfg = new AppSettings { Username = "jan", PhoneFormat = "National (0)", FilterPhoneInitial = "6", IsSaveOnlyHasPhone = true, IntervalDetailMax = 9, FilterUrls = "a.nl" };
            using (var form = Open(new AppSession("c", "n", cfg)))
            {
                // Numbers come back as their text, so IntervalDetailMax 9 reads as "9".
                Assert.Equal(("jan", "National (0)", "6", "9", "a.nl"),
                    (Text(form, "Username"), Text(form, "PhoneFormat"), Text(form, "FilterPhoneInitial"), Text(form, "IntervalDetailMax"), Text(form, "FilterUrls")));
                Assert.True(Field<CheckBox>(form, "IsSaveOnlyHasPhone").Checked);
            }
        }

        [Fact]
        public void OkStoresFieldsWithThePasswordEncrypted()
        {
            var session = new AppSession("c", "n", new AppSettings());
            var before = DateTime.UtcNow;
            using (var form = Open(session))
            {
                Type(form, "Username", "jan");
                Type(form, "Password", "geheim");
                Type(form, "IntervalListMax", "7");
                Type(form, "FilterUrls", "a.nl");
                // PerformClick runs the handler the designer wires to btnOK.
                Field<Button>(form, "btnOK").PerformClick();
            }
            Assert.Equal(("jan", 7, "a.nl"), (session.Cfg.Username, session.Cfg.IntervalListMax, session.Cfg.FilterUrls));
            Assert.DoesNotContain("geheim", session.Cfg.Password);
            Assert.Equal(DateTimeKind.Utc, session.LastUpdate.Kind);
            Assert.InRange(session.LastUpdate, before, DateTime.UtcNow);
            // A second form on the same session must turn the stored password back into "geheim",
            // proving the round trip.
            using (var form = Open(session))
                Assert.Equal("geheim", Text(form, "Password"));
        }

        [Fact]
        public void OkReportsABoxThatIsNotANumber()
        {
            var session = new AppSession("c", "n", new AppSettings());
            var error = new StringWriter();
            var stderr = Console.Error;
            Console.SetError(error);
            string box = null;
            // On each idle tick, takes the newest open form other than the settings form, keeps
            // only the first caption seen, and closes that form so a modal window raised by the
            // click cannot block the test.
            EventHandler close = (sender, e) =>
            {
                var shown = Application.OpenForms.Cast<Form>().LastOrDefault(f => !(f is FrmNlbuysellComSetting));
                box = box ?? shown?.Text;
                shown?.Close();
            };
            Application.Idle += close;
            try
            {
                using (var form = Open(session))
                {
                    Type(form, "Username", "jan");
                    Type(form, "IntervalNextPageMin", "abc");
                    Field<Button>(form, "btnOK").PerformClick();
                    // The message carries the settings form's title, and DialogResult stays None,
                    // so bad input leaves the form open.
                    Assert.Equal((form.Text, DialogResult.None), (box, form.DialogResult));
                }
            }
            finally
            {
                Application.Idle -= close;
                Console.SetError(stderr);
            }
            // Takes the expected text from a real FormatException, so the check holds whatever
            // wording the runtime uses.
            Assert.Contains(Assert.Throws<FormatException>(() => Convert.ToInt32("abc")).Message, error.ToString());
            // Even the valid Username is not stored, so one bad box rejects the whole save; 1 is
            // the untouched IntervalNextPageMin.
            Assert.Equal(("", 1), (session.Cfg.Username, session.Cfg.IntervalNextPageMin));
        }

        [Fact]
        public void ResetShowsANewAppSettingsValues()
        {
            var cfg = new AppSettings { Username = "jan", IsSaveOnlyHasPhone = true, IntervalListMin = 3, IntervalDetailMax = 9, FilterUrls = "a.nl" };
            using (var form = Open(new AppSession("c", "n", cfg)))
            {
                Type(form, "Password", "geheim");
                Field<Button>(form, "BtnReset").PerformClick();
                var fields = new[] { "Username", "Password", "IntervalListMin", "IntervalListMax", "IntervalNextPageMin", "IntervalNextPageMax", "IntervalDetailMin", "IntervalDetailMax", "FilterUrls" };
                // Defaults are empty text boxes and intervals of 1 to 5, whatever the session held
                // before.
                Assert.Equal(new[] { "", "", "1", "5", "1", "5", "1", "5", "" }, fields.Select(name => Text(form, name)));
                Assert.False(Field<CheckBox>(form, "IsSaveOnlyHasPhone").Checked);
                // Compared with a fresh AppSettings so the test does not hard-code that default.
                Assert.Equal(new AppSettings().FilterPhoneInitial, Text(form, "FilterPhoneInitial"));
            }
        }

        [Fact]
        public void LiveFieldsGoIntoTheSessionAtOnce()
        {
            var session = new AppSession("c", "n", new AppSettings());
            using (var form = Open(session))
            {
                // Index 1 is "National (0)" in the designer's item list; these three changes must
                // reach session.Cfg without pressing OK.
                Field<ComboBox>(form, "PhoneFormat").SelectedIndex = 1;
                Type(form, "FilterPhoneInitial", "6");
                Field<CheckBox>(form, "IsSaveOnlyHasPhone").Checked = true;
                Assert.Equal(("National (0)", "6", true), (session.Cfg.PhoneFormat, session.Cfg.FilterPhoneInitial, session.Cfg.IsSaveOnlyHasPhone));
                Assert.EndsWith(CT.Current.PhoneInitial, Text(form, "FilterPhoneInitialInfo"));
            }
        }

        [Fact]
        public void TranslateFormShowsTheCurrentTexts()
        {
            // Keeps the English texts and restores them in finally, so later tests see the
            // defaults.
            var english = CT.Current;
            try
            {
                using (var form = Open(new AppSession("c", "n", new AppSettings())))
                {
                    Assert.Contains(form, App.TranslateForms);
                    Assert.Equal((english.Options, english.Filters, english.Seconds), (form.Text, Text(form, "TabFilters"), Text(form, "LblSecond3")));
                    // Swaps in new texts; the form picks them up when TranslateForm re-reads
                    // CT.Current.
                    CT.Current = new CT { Options = "Opties", Filters = "Filters NL", Seconds = "seconden", ResetDefault = "Standaard" };
                    form.TranslateForm();
                    Assert.Equal(("Opties", "Filters NL", "seconden", "Standaard"), (form.Text, Text(form, "TabFilters"), Text(form, "LblSecond3"), Text(form, "BtnReset")));
                }
            }
            finally
            {
                CT.Current = english;
            }
        }

        [Fact]
        public void ExamplePrintsTheSettingsAsSaved()
        {
            // Main blocks in ShowDialog, so this idle handler drives the modal form from inside
            // its message loop; it unsubscribes first so it runs once.
            EventHandler ok = null;
            ok = (sender, e) =>
            {
                Application.Idle -= ok;
                var form = Application.OpenForms.OfType<FrmNlbuysellComSetting>().Single();
                Type(form, "Username", "jan");
                Field<Button>(form, "btnOK").PerformClick();
            };
            Application.Idle += ok;
            var output = new StringWriter();
            var stdout = Console.Out;
            Console.SetOut(output);
            try
            {
                Example.Program.Main();
            }
            finally
            {
                Console.SetOut(stdout);
            }
            // Indented Json.NET output writes each property as "Name": value, which this string
            // matches.
            Assert.Contains("\"Username\": \"jan\"", output.ToString());
            // The round-trip "o" format begins with the yyyy-MM-dd date, so today's UTC date is a
            // prefix.
            Assert.Contains("LastUpdate (UTC): " + DateTime.UtcNow.ToString("yyyy-MM-dd"), output.ToString());
        }
    }
}
