/*
 * Four choices: keep account, sign in with sender, send as signed-in account, cancel.
 */
namespace PDFShared.Classes._Service
{
    public enum ExchangeOnlineAccountChoice
    {
        KeepAccount,
        SignInWithSender,
        SendAsSignedInAccount,
        Cancel,
    }
}
