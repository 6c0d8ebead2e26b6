/*
 * The example host: loads the plug-in for one account and gives the user the host's three calls
 * on it (Start, Stop, Reset count) in a small menu on the template form.
 */
using System;
using System.Windows.Forms;
using Obsalin;

static class Program
{
    [STAThread]
    static void Main()
    {
        var account = new Account { Code = "PH", Id = "1", Name = "Example account" };
        var plugin = new AppPlugin(account, new HostMenu());
        Console.WriteLine(plugin.Name());
        var form = plugin.PluginForm();
        var menu = new MenuStrip();
        menu.Items.Add("Start", null, (s, e) => plugin.Start());
        menu.Items.Add("Stop", null, (s, e) => plugin.Stop());
        menu.Items.Add("Reset count", null, (s, e) => plugin.ResetCount());
        form.Controls.Add(menu);
        form.MainMenuStrip = menu;
        form.Height += menu.Height;
        Application.Run(form);
    }
}
