/*
 * Registration start page that shows and reports the upgrade choice.
 */
namespace ZalvoNix.UserControls
{
    public interface IRegisterStartPageView
    {
        void SetUpgradableStatus(bool upgradable);
        bool GetUpgradeSelected();
    }
}
