/// <summary>
/// The processor service's states as the options' service page shows them.
/// </summary>
public enum ServiceActionKind
{
    NotInstalled,
    NotInstalledNoRights,
    NotInstalledRestricted,
    Disabled,
    Stopped,
    Running,
    RunningNoRights,
    RunningRestricted
}

/// <summary>
/// ServiceActionBuilder's names for the action kind and the eight view settings, in the order the
/// builder sets them.
/// </summary>
public sealed partial class ViewOptions2
{
    public void SetKind(ServiceActionKind value) { SetActionKind(value); }
    public void SetShowInstall(bool value) { SetOption1(value); }
    public void SetShowEnable(bool value) { SetOption2(value); }
    public void SetShowUninstall(bool value) { SetOption3(value); }
    public void SetRunsAsSystem(bool value) { SetOption4(value); }
    public void SetShowStart(bool value) { SetOption5(value); }
    public void SetStartsAutomatically(bool value) { SetOption6(value); }
    public void SetShowStop(bool value) { SetOption7(value); }
    public void SetShowAccountMismatch(bool value) { SetOption8(value); }
}
