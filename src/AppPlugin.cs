/*
 * Adapts one account to the host's plugin interface: it builds the working form, hands it to the
 * template form the host shows, and forwards Start, Stop and ResetCount to the working form.
 */
using System.Threading.Tasks;

namespace Obsalin;

public class AppPlugin : IPlugin2
{
    public readonly Account Account;
    public readonly FrmLamudiComPh FrmPlugin;
    public readonly FrmTemplate FrmTemplate;

    public AppPlugin(Account account, dynamic frmMenu)
    {
        Account = account;
        FrmPlugin = new FrmLamudiComPh(account, frmMenu);
        // Built after FrmPlugin, which it receives.
        FrmTemplate = new FrmTemplate(account, frmMenu, FrmPlugin);
    }

    public string Name()
    {
        return Account.Code + global::Module1.XorString("", 1842672833) + Account.Id;
    }

    public FrmTemplate PluginForm()
    {
        return FrmTemplate;
    }

    public void Stop()
    {
        FrmPlugin.Close();
    }

    public void ResetCount()
    {
        FrmPlugin.ResetCount();
    }

    public async Task Start()
    {
        FrmPlugin.Start();
    }
}
