// Stand-in for Word's object model (Microsoft.Office.Interop.Word), not the real one: only the
// types and members the add-in calls, over the pictures of the stand-in Word window.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// The values are Word's own.
    /// </summary>
    public enum WdSelectionType
    {
        wdSelectionIP = 1,
        wdSelectionInlineShape = 7,
        wdSelectionShape = 8
    }

    public class Application
    {
        public Window ActiveWindow { get; internal set; }

        public Selection Selection
        {
            get { return ActiveWindow.Selection; }
        }
    }

    public class Window
    {
        internal Window(Form form)
        {
            Form = form;
        }

        internal Form Form { get; }

        public int Hwnd
        {
            get { return Form.Handle.ToInt32(); }
        }

        public Selection Selection { get; } = new Selection();
    }

    /// <summary>
    /// The pictures selected in the document; with none, the insertion point.
    /// </summary>
    public class Selection
    {
        private readonly List<PictureBox> _pictures = new List<PictureBox>();

        public WdSelectionType Type
        {
            get { return _pictures.Count > 0 ? WdSelectionType.wdSelectionInlineShape : WdSelectionType.wdSelectionIP; }
        }

        public InlineShapes InlineShapes
        {
            get { return new InlineShapes(_pictures.Count); }
        }

        /// <summary>
        /// The stand-in's document holds no floating shapes.
        /// </summary>
        public ShapeRange ShapeRange
        {
            get { return new ShapeRange(0); }
        }

        public void Copy()
        {
            Clipboard.SetImage(_pictures[0].Image);
        }

        /// <summary>
        /// A click on a picture selects it, or adds it when add (Ctrl) is set; null selects none.
        /// </summary>
        internal void Select(PictureBox picture, bool add)
        {
            if (!add)
            {
                _pictures.ForEach(p => p.BackColor = Color.Transparent);
                _pictures.Clear();
            }
            if (picture != null && !_pictures.Contains(picture))
            {
                _pictures.Add(picture);
                picture.BackColor = SystemColors.Highlight;
            }
        }
    }

    public class InlineShapes
    {
        internal InlineShapes(int count)
        {
            Count = count;
        }

        public int Count { get; }
    }

    public class ShapeRange
    {
        internal ShapeRange(int count)
        {
            Count = count;
        }

        public int Count { get; }
    }
}
