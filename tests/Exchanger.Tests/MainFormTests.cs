/*
 * Drives the real main window through its controls, found by name, and checks the currency lists,
 * the show button and the menu. The download test serves the rate list from a local HTTP listener
 * on a free port and pumps window messages while it waits for the controls to come back.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Exchanger;
using Exchanger.Properties;
using Exchanger.Types;
using Xunit;

// The forms share one display and one settings object.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MainFormTests
{
    internal static T Find<T>(Control form, string name) where T : Control
    {
        // Searches every nested control; Single throws when no control or more than one has the
        // name, so a renamed control fails the test here.
        return (T)form.Controls.Find(name, true).Single();
    }

    private static ToolStripItem MenuItem(Form form, string menu, string item)
    {
        // A menu or item name that is not found gives null, which fails at the next member access.
        return ((ToolStripMenuItem)form.MainMenuStrip.Items[menu]).DropDownItems[item];
    }

    [Fact]
    public void StartFillsBothListsWithTheCurrenciesAndChoosesTheFirstPair()
    {
        using (var form = new MainForm())
        {
            var names = Enum.GetNames(typeof(CType));
            Assert.Equal(names, Find<ComboBox>(form, "sComboBox").Items.Cast<string>());
            Assert.Equal(names, Find<ComboBox>(form, "rComboBox").Items.Cast<string>());
            Assert.Equal("Dollar", Find<ComboBox>(form, "sComboBox").Text);
            Assert.Equal("Euro", Find<ComboBox>(form, "rComboBox").Text);
            Assert.True(Find<Button>(form, "goButton").Enabled);
        }
    }

    [Fact]
    public void TheSameCurrencyOnBothSidesDisablesShowAndAPairNeverLoadedShowsNoOffers()
    {
        using (var form = new MainForm())
        {
            var give = Find<ComboBox>(form, "sComboBox");
            var get = Find<ComboBox>(form, "rComboBox");
            var show = Find<Button>(form, "goButton");

            get.SelectedIndex = give.SelectedIndex;
            Assert.False(show.Enabled);

            // Index 3 needs CType to have at least four names, or the ComboBox throws
            // ArgumentOutOfRangeException.
            get.SelectedIndex = 3;
            Assert.True(show.Enabled);
            Assert.Empty(Find<DataGridView>(form, "mDataGridView").Rows.Cast<DataGridViewRow>());
        }
    }

    [Fact]
    public void ShowDownloadsTheRatesThenGivesTheControlsBack()
    {
        // Port 0 lets the system choose a free port, and the socket is stopped at once so
        // HttpListener can take that port.
        var socket = new TcpListener(IPAddress.Loopback, 0);
        socket.Start();
        var url = "http://localhost:" + ((IPEndPoint)socket.LocalEndpoint).Port + "/";
        socket.Stop();
        var listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        string path = null;
        // Answers exactly one request with an empty rates root, which parses as a list with no
        // entries; path records what the form asked for.
        new Thread(() =>
        {
            var context = listener.GetContext();
            path = context.Request.Url.PathAndQuery;
            var body = Encoding.UTF8.GetBytes("<rates />");
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }).Start();
        // The URL ends in a slash, so appending "rates" to it gives the path /rates.
        Settings.Default["ServiceUrl"] = url;
        try
        {
            using (var form = new MainForm())
            {
                form.Show();
                var controls = Find<GroupBox>(form, "rGroupBox");
                var show = Find<Button>(form, "goButton");

                show.PerformClick();
                // The click returns with the controls still disabled, so the download finishes
                // only while messages are pumped below.
                Assert.False(controls.Enabled);
                var clock = Stopwatch.StartNew();
                // Twenty seconds bound the wait, so on a timeout the asserts below fail instead of
                // the test hanging.
                while (!controls.Enabled && clock.Elapsed < TimeSpan.FromSeconds(20))
                {
                    Application.DoEvents();
                }

                Assert.Equal("/rates", path);
                Assert.True(controls.Enabled);
                Assert.True(MenuItem(form, "sessionToolStripMenuItem", "refreshtoolStripMenuItem").Enabled);
                Assert.Equal(ResourceText.Refresh(), show.Text);
            }
        }
        finally
        {
            // Reload drops the changed ServiceUrl, so later tests read the saved settings again.
            Settings.Default.Reload();
            listener.Close();
        }
    }

    [Fact]
    public void ExitClosesTheWindow()
    {
        using (var form = new MainForm())
        {
            form.Show();
            MenuItem(form, "sessionToolStripMenuItem", "exitToolStripMenuItem").PerformClick();
            Assert.True(form.IsDisposed);
        }
    }
}
