using System;
using Newtonsoft.Json;

namespace Obsalin.Example
{
    // Does the host's part: opens the settings dialog for a new session, then prints what it saved.
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var session = new AppSession("nlbuysell", "Nlbuysell", new AppSettings());
            using (var form = new FrmNlbuysellComSetting(session))
                form.ShowDialog();
            Console.WriteLine(JsonConvert.SerializeObject(session.Cfg, Formatting.Indented));
            Console.WriteLine("LastUpdate (UTC): " + session.LastUpdate.ToString("o"));
        }
    }
}
