using PDFShared.Classes._Options;
using PDFShared.Classes._Service;

/// <summary>
/// One draft handed to the send dialog: the draft's metadata and the transmission settings to send
/// it with (null: the settings stored with the draft).
/// </summary>
public sealed class EmailSendState
{
    private EmailDraftMetadata emailDraftMetadata;
    private OptionsTransmissions transmissionOptions;

    public EmailDraftMetadata GetEmailDraftMetadata() => emailDraftMetadata;

    public void SetEmailDraftMetadata(EmailDraftMetadata value) => emailDraftMetadata = value;

    public void SetTransmissionOptions(OptionsTransmissions value) => transmissionOptions = value;

    public OptionsTransmissions GetSettings() => transmissionOptions;
}
