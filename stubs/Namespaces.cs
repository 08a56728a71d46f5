// Stand-in for the DevExpress spreadsheet API, written for this program; not DevExpress code.
// Files in src import these namespaces with `using` lines but use nothing from them. A namespace
// only exists in a referenced assembly if it holds a public type, so each gets an empty marker.
namespace DevExpress.Utils { public static class NamespaceMarker { } }
namespace DevExpress.Spreadsheet.Charts { public static class NamespaceMarker { } }
namespace DevExpress.XtraSpreadsheet.Commands { public static class NamespaceMarker { } }
