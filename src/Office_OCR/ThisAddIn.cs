/*
 * Word passes its application object to the add-in, and the constructor stores the add-in and the
 * factory in static Globals. From there, every read of Globals.Ribbons builds a ribbon collection
 * from the factory's ribbon factory.
 */
namespace Office_OCR
{
    /// <summary>
    /// Word が読み込むアドイン本体（Visual Studio が生成する部分のうち、呼ばれるものだけ）
    /// </summary>
    public partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {
        internal Microsoft.Office.Interop.Word.Application Application;

        public ThisAddIn(Microsoft.Office.Tools.Word.ApplicationFactory factory, Microsoft.Office.Interop.Word.Application application)
        {
            Application = application;
            // Globals.Ribbons dereferences Factory, so reading it before this constructor has run
            // throws a NullReferenceException.
            Globals.Factory = factory;
            Globals.ThisAddIn = this;
        }
    }

    /// <summary>
    /// アドイン本体、Factory、リボンへの参照
    /// </summary>
    internal static class Globals
    {
        internal static ThisAddIn ThisAddIn { get; set; }

        internal static Microsoft.Office.Tools.Word.ApplicationFactory Factory { get; set; }

        internal static ThisRibbonCollection Ribbons
        {
            // Each read builds a new ThisRibbonCollection object rather than handing back a cached
            // one.
            get { return new ThisRibbonCollection(Factory.GetRibbonFactory()); }
        }
    }

    /// <summary>
    /// Word が作ったリボン（Ribbon_Word.Designer.cs の Ribbon_Word プロパティ）
    /// </summary>
    internal sealed partial class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
        internal ThisRibbonCollection(Microsoft.Office.Tools.Ribbon.RibbonFactory factory)
            : base(factory)
        {
        }
    }
}
