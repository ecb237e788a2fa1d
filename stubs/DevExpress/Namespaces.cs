// Stand-in for DevExpress (NOT DevExpress itself): the Security files import these DevExpress
// namespaces without using any type from them. A C# using directive needs the namespace to exist,
// so each holds one empty marker class and nothing else.
namespace DevExpress.Data.Filtering { public static class StandInNamespace { } }
namespace DevExpress.Utils { public static class StandInNamespace { } }
namespace DevExpress.XtraEditors { public static class StandInNamespace { } }
namespace DevExpress.XtraEditors.Controls { public static class StandInNamespace { } }
namespace DevExpress.XtraEditors.DXErrorProvider { public static class StandInNamespace { } }
namespace DevExpress.XtraEditors.Mask { public static class StandInNamespace { } }
namespace DevExpress.XtraGrid.Views.Card { public static class StandInNamespace { } }
namespace DevExpress.XtraGrid.Views.Layout { public static class StandInNamespace { } }
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo { public static class StandInNamespace { } }
namespace DevExpress.XtraTab { public static class StandInNamespace { } }
namespace DevExpress.XtraTab.Drawing { public static class StandInNamespace { } }
namespace DevExpress.XtraTreeList.Data { public static class StandInNamespace { } }
namespace DevExpress.XtraTreeList.StyleFormatConditions { public static class StandInNamespace { } }
