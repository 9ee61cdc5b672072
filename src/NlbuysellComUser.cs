using System.Windows.Forms;
using Newtonsoft.Json;
using Z.ExtensionMethods;
using System.Net.Security;
using System.IO.Compression;

namespace Obsalin
{
    public class NlbuysellComUser
    {
        public NlbuysellComUserData data { get; set; }
    }
}
