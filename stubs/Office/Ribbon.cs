// Stand-in for Word's ribbon in the VSTO runtime (Microsoft.Office.Tools.Ribbon), not the real one:
// only the types and members the add-in calls. Each ribbon control shows as a plain WinForms
// control, and what code sets on it (Label, Text, Checked, Items) shows at once.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Office.Core
{
    public enum RibbonControlSize
    {
        RibbonControlSizeLarge = 1
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public class RibbonControlEventArgs : EventArgs
    {
    }

    public class RibbonUIEventArgs : EventArgs
    {
    }

    public enum RibbonControlIdType
    {
        Custom = 0,
        Office = 1
    }

    public class RibbonControlId
    {
        public RibbonControlIdType ControlIdType { get; set; }
    }

    /// <summary>
    /// A list whose additions and removals are passed on to the WinForms control that shows it.
    /// </summary>
    public sealed class RibbonList<T> : Collection<T>
    {
        private readonly Action<int, T> _shown;
        private readonly Action<T> _removed;

        internal RibbonList(Action<int, T> shown, Action<T> removed)
        {
            _shown = shown;
            _removed = removed;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            _shown(index, item);
        }

        protected override void RemoveItem(int index)
        {
            T item = this[index];
            base.RemoveItem(index);
            _removed(item);
        }

        protected override void SetItem(int index, T item)
        {
            RemoveItem(index);
            InsertItem(index, item);
        }

        protected override void ClearItems()
        {
            while (Count > 0)
                RemoveItem(Count - 1);
        }
    }

    /// <summary>
    /// A ribbon part and the WinForms control that shows it (View); its label shows in LabelView.
    /// </summary>
    public abstract class RibbonComponent : Component
    {
        internal RibbonComponent(Control view, Control labelView)
        {
            View = view;
            LabelView = labelView;
        }

        internal Control View { get; }

        internal Control LabelView { get; }

        public string Name
        {
            get { return View.Name; }
            set { View.Name = value; }
        }

        public string Label
        {
            get { return LabelView.Text; }
            set { LabelView.Text = value; }
        }

        public void SuspendLayout()
        {
            View.SuspendLayout();
        }

        public void ResumeLayout(bool performLayout)
        {
            View.ResumeLayout(performLayout);
        }

        public void PerformLayout()
        {
            View.PerformLayout();
        }

        /// <summary>
        /// A control with a caption to its left, as Word shows a combo box or an edit box.
        /// </summary>
        internal static Panel Labelled(Label label, Control input)
        {
            label.AutoSize = true;
            label.Top = 4;
            var row = new Panel { Height = input.Height + 4 };
            row.Controls.Add(label);
            row.Controls.Add(input);
            EventHandler place = (sender, e) =>
            {
                input.Left = label.Width + 4;
                row.Width = input.Right;
            };
            label.SizeChanged += place;
            input.SizeChanged += place;
            place(row, EventArgs.Empty);
            return row;
        }

        /// <summary>
        /// The list of ribbon parts that parent shows, in the list's order.
        /// </summary>
        internal static RibbonList<T> ListIn<T>(Control parent) where T : RibbonComponent
        {
            return new RibbonList<T>(
                (index, item) => { parent.Controls.Add(item.View); parent.Controls.SetChildIndex(item.View, index); },
                item => parent.Controls.Remove(item.View));
        }

        internal static int WidthOf(string sizeString, Control input)
        {
            return TextRenderer.MeasureText(sizeString, input.Font).Width + 24;
        }
    }

    /// <summary>
    /// Word's ribbon: the tabs of one RibbonBase show on a tab strip at the top of the window.
    /// </summary>
    public class RibbonBase : RibbonComponent
    {
        public RibbonBase(RibbonFactory factory)
            : base(new TabControl { Dock = DockStyle.Top, Height = 150 }, new Label())
        {
            Factory = factory;
            Tabs = ListIn<RibbonTab>(View);
            factory.Ribbons.Add(this);
        }

        public RibbonFactory Factory { get; }

        /// <summary>
        /// Only stored here and never read by this class; VSTO uses RibbonType to choose which
        /// Office ribbons the ribbon is loaded for, while this stub's window shows every ribbon
        /// regardless.
        /// </summary>
        public string RibbonType { get; set; }

        public IList<RibbonTab> Tabs { get; }

        public event RibbonUIEventHandler Load;

        public event EventHandler Close;

        internal void OnLoad()
        {
            Load?.Invoke(this, new RibbonUIEventArgs());
        }

        internal void OnClose()
        {
            Close?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RibbonTab : RibbonComponent
    {
        internal RibbonTab()
            : this(new TabPage(), new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true })
        {
        }

        private RibbonTab(TabPage page, FlowLayoutPanel groups)
            : base(page, page)
        {
            page.Controls.Add(groups);
            Groups = ListIn<RibbonGroup>(groups);
        }

        public RibbonControlId ControlId { get; } = new RibbonControlId();

        public IList<RibbonGroup> Groups { get; }
    }

    /// <summary>
    /// Shows its items in columns, as Word does: a large button takes a column of its own, and
    /// smaller controls stack up to three in a column.
    /// </summary>
    public class RibbonGroup : RibbonComponent
    {
        private const int ColumnHeight = 100;
        private readonly GroupBox _box;
        private readonly Panel _items;
        private bool _layingOut;

        internal RibbonGroup()
            : this(new GroupBox { Dock = DockStyle.Left, Height = 130 }, new Panel { Dock = DockStyle.Fill })
        {
        }

        private RibbonGroup(GroupBox box, Panel items)
            : base(box, box)
        {
            _box = box;
            _items = items;
            box.Controls.Add(items);
            Items = ListIn<RibbonComponent>(items);
            items.Layout += (sender, e) => LayOutColumns();
            items.ControlAdded += (sender, e) => e.Control.SizeChanged += (control, size) => LayOutColumns();
        }

        public IList<RibbonComponent> Items { get; }

        private void LayOutColumns()
        {
            if (_layingOut)
                return;
            _layingOut = true;
            int x = 0, y = 0, columnWidth = 0;
            foreach (Control item in _items.Controls)
            {
                if (y > 0 && y + item.Height > ColumnHeight)
                {
                    x += columnWidth;
                    y = 0;
                    columnWidth = 0;
                }
                item.Location = new Point(x, y);
                y += item.Height;
                columnWidth = Math.Max(columnWidth, item.Width);
            }
            _box.Width = x + columnWidth + _box.Width - _items.Width;
            _layingOut = false;
        }
    }

    public class RibbonButton : RibbonComponent
    {
        private readonly Button _button;
        private Core.RibbonControlSize _controlSize;
        private Image _image;
        private bool _showImage;

        internal RibbonButton()
            : this(new Button { AutoSize = true, TextImageRelation = TextImageRelation.ImageAboveText })
        {
        }

        private RibbonButton(Button button)
            : base(button, button)
        {
            _button = button;
            button.Click += (sender, e) => Click?.Invoke(this, new RibbonControlEventArgs());
        }

        public event RibbonControlEventHandler Click;

        public Core.RibbonControlSize ControlSize
        {
            get { return _controlSize; }
            set
            {
                _controlSize = value;
                _button.MinimumSize = value == Core.RibbonControlSize.RibbonControlSizeLarge ? new Size(80, 90) : Size.Empty;
            }
        }

        /// <summary>
        /// The name of one of Office's own icons; the stand-in has none of them to show.
        /// </summary>
        public string OfficeImageId { get; set; }

        public Image Image
        {
            get { return _image; }
            set { _image = value; ShowImageIfSet(); }
        }

        public bool ShowImage
        {
            get { return _showImage; }
            set { _showImage = value; ShowImageIfSet(); }
        }

        private void ShowImageIfSet()
        {
            _button.Image = _showImage ? _image : null;
        }
    }

    public class RibbonCheckBox : RibbonComponent
    {
        private readonly CheckBox _checkBox;

        internal RibbonCheckBox()
            : this(new CheckBox { AutoSize = true })
        {
        }

        private RibbonCheckBox(CheckBox checkBox)
            : base(checkBox, checkBox)
        {
            _checkBox = checkBox;
            // WinForms toggles Checked before it raises Click, as Word does.
            checkBox.Click += (sender, e) => Click?.Invoke(this, new RibbonControlEventArgs());
        }

        public event RibbonControlEventHandler Click;

        public bool Checked
        {
            get { return _checkBox.Checked; }
            set { _checkBox.Checked = value; }
        }
    }

    public class RibbonDropDownItem
    {
        public string Label { get; set; }

        public override string ToString()
        {
            return Label;
        }
    }

    /// <summary>
    /// Raises TextChanged when the user picks an item or presses Enter, not when code sets Text.
    /// </summary>
    public class RibbonComboBox : RibbonComponent
    {
        private readonly ComboBox _comboBox;

        internal RibbonComboBox()
            : this(new Label(), new ComboBox { DropDownStyle = ComboBoxStyle.DropDown })
        {
        }

        private RibbonComboBox(Label label, ComboBox comboBox)
            : base(Labelled(label, comboBox), label)
        {
            _comboBox = comboBox;
            Items = new RibbonList<RibbonDropDownItem>(
                (index, item) => comboBox.Items.Insert(index, item),
                item => comboBox.Items.Remove(item));
            comboBox.SelectionChangeCommitted += (sender, e) =>
            {
                comboBox.Text = comboBox.SelectedItem.ToString();
                OnTextChanged();
            };
            comboBox.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                    OnTextChanged();
            };
        }

        public event RibbonControlEventHandler TextChanged;

        public IList<RibbonDropDownItem> Items { get; }

        public string Text
        {
            get { return _comboBox.Text; }
            set { _comboBox.Text = value; }
        }

        /// <summary>
        /// Write-only in this stub and it only sets the width, from the measured text plus 24
        /// pixels; in VSTO, SizeString can also be read back.
        /// </summary>
        public string SizeString
        {
            set { _comboBox.Width = WidthOf(value, _comboBox); }
        }

        private void OnTextChanged()
        {
            TextChanged?.Invoke(this, new RibbonControlEventArgs());
        }
    }

    public class RibbonEditBox : RibbonComponent
    {
        private readonly TextBox _textBox;

        internal RibbonEditBox()
            : this(new Label(), new TextBox())
        {
        }

        private RibbonEditBox(Label label, TextBox textBox)
            : base(Labelled(label, textBox), label)
        {
            _textBox = textBox;
        }

        public string Text
        {
            get { return _textBox.Text; }
            set { _textBox.Text = value; }
        }

        public int MaxLength
        {
            get { return _textBox.MaxLength; }
            set { _textBox.MaxLength = value; }
        }

        /// <summary>
        /// Kept but never shown in this stub, unlike Word, which shows the screen tip when the
        /// pointer rests on the control.
        /// </summary>
        public string ScreenTip { get; set; }

        /// <summary>
        /// Write-only here, like the combo box's SizeString, whereas VSTO's can also be read.
        /// </summary>
        public string SizeString
        {
            set { _textBox.Width = WidthOf(value, _textBox); }
        }
    }

    /// <summary>
    /// Makes the ribbon controls, and keeps the ribbons made with it for RibbonCollectionBase.
    /// </summary>
    public class RibbonFactory
    {
        internal List<RibbonBase> Ribbons { get; } = new List<RibbonBase>();

        public RibbonTab CreateRibbonTab() { return new RibbonTab(); }

        public RibbonGroup CreateRibbonGroup() { return new RibbonGroup(); }

        public RibbonButton CreateRibbonButton() { return new RibbonButton(); }

        public RibbonCheckBox CreateRibbonCheckBox() { return new RibbonCheckBox(); }

        public RibbonComboBox CreateRibbonComboBox() { return new RibbonComboBox(); }

        public RibbonEditBox CreateRibbonEditBox() { return new RibbonEditBox(); }

        public RibbonDropDownItem CreateRibbonDropDownItem() { return new RibbonDropDownItem(); }
    }

    public abstract class RibbonCollectionBase
    {
        private readonly RibbonFactory _factory;

        protected RibbonCollectionBase(RibbonFactory factory)
        {
            _factory = factory;
        }

        public T GetRibbon<T>() where T : RibbonBase
        {
            return _factory.Ribbons.OfType<T>().FirstOrDefault();
        }
    }
}
