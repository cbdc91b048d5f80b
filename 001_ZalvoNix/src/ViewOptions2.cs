/*
 * Holds a service action kind and eight independent boolean flags as plain fields, exposed only
 * through getter and setter method pairs with no validation or change notification.
 */
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes.Helpers;

public sealed partial class ViewOptions2
{
    #region Properties

    /// <summary>
    /// Holds the enum's default value until SetActionKind is called.
    /// </summary>
    private ServiceActionKind actionKind;
    /// <summary>
    /// All eight flags start false because the constructor sets nothing.
    /// </summary>
    private bool option1;
    private bool option2;
    private bool option3;
    private bool option4;

    private bool option5;
    private bool option6;
    private bool option7;
    private bool option8;
    #endregion

    public ViewOptions2()
    {
    }

    public ServiceActionKind GetActionKind()
    {
        return actionKind;
    }

    /// <summary>
    /// Setters overwrite the field immediately, and the matching getter returns the last value
    /// stored.
    /// </summary>
    public void SetActionKind(ServiceActionKind value)
    {
        actionKind = value;
    }

    public bool GetOption1()
    {
        return option1;
    }

    public void SetOption1(bool value)
    {
        option1 = value;
    }

    public bool GetOption2()
    {
        return option2;
    }

    public void SetOption2(bool value)
    {
        option2 = value;
    }

    public bool GetOption3()
    {
        return option3;
    }

    public void SetOption3(bool value)
    {
        option3 = value;
    }

    public bool GetOption4()
    {
        return option4;
    }

    public void SetOption4(bool value)
    {
        option4 = value;
    }

    public bool GetOption5()
    {
        return option5;
    }

    public void SetOption5(bool value)
    {
        option5 = value;
    }

    public bool GetOption6()
    {
        return option6;
    }

    public void SetOption6(bool value)
    {
        option6 = value;
    }

    public bool GetOption7()
    {
        return option7;
    }

    public void SetOption7(bool value)
    {
        option7 = value;
    }

    public bool GetOption8()
    {
        return option8;
    }

    public void SetOption8(bool value)
    {
        // Like every other setter here, the value is stored as given with no side effects.
        option8 = value;
    }
}
