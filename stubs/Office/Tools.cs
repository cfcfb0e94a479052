// Stand-in for the VSTO runtime (Microsoft.Office.Tools), not the real one: only the types and
// members the add-in calls. A task pane docks in the Word window it was added for.
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Core
{
    public enum MsoCTPDockPosition
    {
        msoCTPDockPositionRight = 2,
        msoCTPDockPositionBottom = 3
    }
}

namespace Microsoft.Office.Tools
{
    /// <summary>
    /// The base of an add-in's ThisAddIn class, which Word creates when it loads the add-in.
    /// </summary>
    public abstract class AddInBase
    {
        public CustomTaskPaneCollection CustomTaskPanes { get; } = new CustomTaskPaneCollection();
    }

    public sealed class CustomTaskPaneCollection
    {
        public CustomTaskPane Add(UserControl control, string title, object window)
        {
            return new CustomTaskPane(control, title, (Interop.Word.Window)window);
        }
    }

    /// <summary>
    /// A pane with a title above the add-in's control, docked at the right of its window until the
    /// add-in docks it elsewhere; hidden until it is made visible, as in Word.
    /// </summary>
    public sealed class CustomTaskPane
    {
        private readonly Panel _view = new Panel { Dock = DockStyle.Right, Width = 300, Visible = false };
        private Core.MsoCTPDockPosition _dockPosition = Core.MsoCTPDockPosition.msoCTPDockPositionRight;

        internal CustomTaskPane(UserControl control, string title, Interop.Word.Window window)
        {
            control.Dock = DockStyle.Fill;
            _view.Controls.Add(control);
            _view.Controls.Add(new Label { Text = title, Dock = DockStyle.Top, BackColor = SystemColors.ControlDark });
            window.Form.Controls.Add(_view);
        }

        public bool Visible
        {
            get { return _view.Visible; }
            set { _view.Visible = value; }
        }

        public Core.MsoCTPDockPosition DockPosition
        {
            get { return _dockPosition; }
            set
            {
                _dockPosition = value;
                _view.Dock = value == Core.MsoCTPDockPosition.msoCTPDockPositionBottom ? DockStyle.Bottom : DockStyle.Right;
            }
        }

        public int Height
        {
            get { return _view.Height; }
            set { _view.Height = value; }
        }
    }
}

namespace Microsoft.Office.Tools.Word
{
    public class ApplicationFactory
    {
        private readonly RibbonFactory _ribbonFactory = new RibbonFactory();

        public RibbonFactory GetRibbonFactory()
        {
            return _ribbonFactory;
        }
    }
}
