namespace PDFShared;

/// <summary>
/// Configuration details of a service.
/// </summary>
public sealed class ProcessorServiceInfo
{
    /// <summary>
    /// Values are set only at construction through init accessors, so an instance does not change
    /// afterwards.
    /// </summary>
    public string ServiceName { get; init; }

    public ProcessorServiceStartMode StartMode { get; init; }

    public string ImagePath { get; init; }

    public ProcessorServiceConfigState ConfigState { get; init; }

    public string Account { get; init; }

    /// <summary>
    /// When true, the service is configured for delayed automatic start.
    /// </summary>
    public bool IsDelayedAutoStart { get; init; }
}
