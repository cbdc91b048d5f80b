// Part of the DevExpress stand-in: namespaces the code imports without using anything from them; each
// only has to exist, so each holds one empty marker type. Nothing is handed on.
namespace DevExpress.Utils
{
    public static class UtilsNamespace { }
}

namespace DevExpress.Utils.Extensions
{
    public static class UtilsExtensionsNamespace { }
}

namespace DevExpress.Data
{
    public static class DataNamespace { }
}

namespace DevExpress.Data.Linq.Helpers
{
    public static class LinqHelpersNamespace { }
}

namespace DevExpress.Docs.Model
{
    public static class DocsModelNamespace { }
}

namespace DevExpress.XtraEditors
{
    public static class XtraEditorsNamespace { }
}

namespace DevExpress.XtraRichEdit.Layout
{
    public static class LayoutNamespace { }
}

namespace DevExpress.XtraRichEdit.Model
{
    public static class ModelNamespace { }
}
