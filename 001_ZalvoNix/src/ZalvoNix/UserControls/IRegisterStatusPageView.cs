/*
 * Registration page that shows a status value taken from its user control.
 */
using static ZalvoNix.UserControls.ucRegisterStatusPageView;

namespace ZalvoNix.UserControls
{
    public interface IRegisterStatusPageView
    {
        void SetStatus(RegisterStatus status);
    }
}
