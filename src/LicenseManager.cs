using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

[DebuggerNonUserCode]
internal static class LicenseManager
{
    /// <summary>
    /// Asks the licence check for a session key; the licence is valid only when a key comes back.
    /// </summary>
    internal static bool ValidateLicense(string id, string part1, string part2)
    {
        return SessionKeyDerivation.AcquireSessionKey(id, part1 + "-" + part2).HasValue;
    }

    internal static void WriteLicense(string id, string part1, string part2)
    {
        File.WriteAllLines(Path.Combine(Application.UserAppDataPath, "license.txt"), new[] { id, part1, part2 });
    }
}
