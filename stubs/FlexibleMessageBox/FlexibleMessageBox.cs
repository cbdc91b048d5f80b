// Stand-in for FlexibleMessageBox: ProfileStatus.cs imports JR.Utils.GUI.Forms and uses nothing from
// it, so the namespace only has to exist; nothing is handed on.
namespace JR.Utils.GUI.Forms
{
    public static class FlexibleMessageBoxNamespace { }
}
