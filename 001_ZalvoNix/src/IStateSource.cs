/// <summary>
/// Untyped source of a state; IStateProvider&lt;TState&gt; narrows GetState to its state type.
/// </summary>
internal interface IStateSource
{
    object GetState();
}
