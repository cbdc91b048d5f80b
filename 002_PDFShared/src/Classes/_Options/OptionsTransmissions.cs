/*
 * Transmission settings reuse SendSettings unchanged under their own type name.
 */
namespace PDFShared.Classes._Options
{
    public class OptionsTransmissions : SendSettings
    {
    }
}
