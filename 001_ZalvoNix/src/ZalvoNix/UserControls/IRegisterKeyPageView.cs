/*
 * Registration page that gives back the key the user entered.
 */
namespace ZalvoNix.UserControls
{
    public interface IRegisterKeyPageView
    {
        string GetKey();
    }
}
