// Stand-in for DevExpress XtraEditors: each editor is the matching plain Windows Forms control,
// with the EditValue / EditValueChanged / Properties surface that the module uses.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum HotTrackSelectMode { SelectItemOnHover, SelectItemOnClick, SelectItemOnHotTrack, SelectItemOnHotTrackEx }

    public class XtraForm : Form { }

    public class XtraUserControl : UserControl { }

    public class SimpleButton : Button { }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public new AutoSizeMode AutoSizeMode { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class TextEdit : TextBox
    {
        private readonly RepositoryItemTextEdit m_properties;

        public TextEdit() { m_properties = CreateProperties(); }

        internal virtual RepositoryItemTextEdit CreateProperties() { return new RepositoryItemTextEdit(this); }

        public RepositoryItemTextEdit Properties { get { return m_properties; } }

        /// <summary>
        /// EditValue always reads back as the box's text, so a number or date set here returns as a
        /// string, and null returns as an empty string; DevExpress TextEdit returns the value that
        /// was set.
        /// </summary>
        public object EditValue { get { return Text; } set { Text = value == null ? string.Empty : value.ToString(); } }

        public event EventHandler EditValueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (EditValueChanged != null) EditValueChanged(this, e);
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
        }

        internal override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemMemoEdit(this); }

        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
    }

    public class ComboBoxEdit : ComboBox
    {
        private readonly RepositoryItemComboBox m_properties;

        public ComboBoxEdit() { m_properties = CreateProperties(); }

        internal virtual RepositoryItemComboBox CreateProperties() { return new RepositoryItemComboBox(this); }

        public RepositoryItemComboBox Properties { get { return m_properties; } }

        public event EventHandler EditValueChanged;

        /// <summary>Text that names an item selects it.</summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                int index = FindStringExact(value);
                if (index >= 0) SelectedIndex = index;
                else base.Text = value;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            e.Handled = m_properties.TextEditStyle == TextEditStyles.DisableTextEditor;
            base.OnKeyPress(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (EditValueChanged != null) EditValueChanged(this, e);
        }

        /// <summary>
        /// Choosing an item changes both the selected index and the text, so EditValueChanged can
        /// be raised twice for one choice here, whereas DevExpress raises it once per change of
        /// value.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (EditValueChanged != null) EditValueChanged(this, e);
        }
    }

    public class ImageComboBoxEdit : ComboBoxEdit
    {
        internal override RepositoryItemComboBox CreateProperties() { return new RepositoryItemImageComboBox(this); }

        public new RepositoryItemImageComboBox Properties { get { return (RepositoryItemImageComboBox)base.Properties; } }
    }

    /// <summary>A date picker whose EditValue is null until a date is set or picked.</summary>
    public class DateEdit : DateTimePicker
    {
        private readonly RepositoryItemDateEdit m_properties = new RepositoryItemDateEdit();
        private object m_editValue;
        private bool m_setting;

        public DateEdit()
        {
            // The tick box lets a user clear the date, which makes EditValue null; DevExpress
            // DateEdit has no such box.
            ShowCheckBox = true;
            Checked = false;
        }

        public RepositoryItemDateEdit Properties { get { return m_properties; } }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return m_editValue; }
            set
            {
                m_setting = true;
                try
                {
                    if (value is DateTime)
                    {
                        DateTime date = (DateTime)value;
                        Value = date < MinDate ? MinDate : (date > MaxDate ? MaxDate : date);
                    }
                    Checked = value != null;
                }
                finally { m_setting = false; }
                m_editValue = value;
                if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            if (m_setting) return;
            m_editValue = Checked ? (object)Value : null;
            if (EditValueChanged != null) EditValueChanged(this, e);
        }

        // Mono raises no ValueChanged when a click or the space key ticks or unticks the box.
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); OnUserChecked(e); }

        protected override void OnKeyPress(KeyPressEventArgs e) { base.OnKeyPress(e); OnUserChecked(e); }

        private void OnUserChecked(EventArgs e)
        {
            if (Checked != (m_editValue != null)) OnValueChanged(e);
        }
    }

    public class SpinEdit : NumericUpDown
    {
        private readonly RepositoryItemSpinEdit m_properties;

        public SpinEdit()
        {
            m_properties = new RepositoryItemSpinEdit(this);
            Maximum = 1000000000000m;
            DecimalPlaces = 2;
        }

        public RepositoryItemSpinEdit Properties { get { return m_properties; } }

        /// <summary>
        /// Here a negative value, or one above 1,000,000,000,000, makes NumericUpDown throw, and
        /// null becomes 0; DevExpress SpinEdit, with its default MinValue and MaxValue of 0, sets
        /// no limits.
        /// </summary>
        public object EditValue { get { return Value; } set { Value = Convert.ToDecimal(value); } }

        public event EventHandler EditValueChanged;

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            if (EditValueChanged != null) EditValueChanged(this, e);
        }
    }

    public class CheckEdit : CheckBox
    {
        private readonly RepositoryItemCheckEdit m_properties;

        public CheckEdit() { m_properties = new RepositoryItemCheckEdit(this); }

        public RepositoryItemCheckEdit Properties { get { return m_properties; } }
    }

    /// <summary>A row of radio buttons, one for each item of Properties.Items.</summary>
    public class RadioGroup : FlowLayoutPanel
    {
        private readonly RepositoryItemRadioGroup m_properties = new RepositoryItemRadioGroup();
        private int m_selectedIndex = -1;

        public RadioGroup()
        {
            m_properties.Items.Changed += (s, e) => BuildButtons();
        }

        public RepositoryItemRadioGroup Properties { get { return m_properties; } }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return m_selectedIndex < 0 ? null : m_properties.Items[m_selectedIndex].Value; }
            set { SelectedIndex = m_properties.Items.FindIndex(i => Equals(i.Value, value)); }
        }

        public int SelectedIndex
        {
            get { return m_selectedIndex; }
            set
            {
                if (value == m_selectedIndex) return;
                m_selectedIndex = value;
                for (int i = 0; i < Controls.Count; i++)
                    ((RadioButton)Controls[i]).Checked = i == value;
                if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
            }
        }

        private void BuildButtons()
        {
            Controls.Clear();
            for (int i = 0; i < m_properties.Items.Count; i++)
            {
                int index = i;
                RadioButton button = new RadioButton() { Text = m_properties.Items[i].Description, AutoSize = true, Checked = i == m_selectedIndex };
                button.CheckedChanged += (s, e) => { if (button.Checked) SelectedIndex = index; };
                Controls.Add(button);
            }
        }
    }

    /// <summary>A list box that draws each item's image from ImageList beside its text.</summary>
    public class ImageListBoxControl : ListBox, ISupportInitialize
    {
        private readonly ImageListBoxItemCollection m_items;

        public ImageListBoxControl()
        {
            m_items = new ImageListBoxItemCollection(this);
            DrawMode = DrawMode.OwnerDrawFixed;
            ItemHeight = 18;
        }

        public new ImageListBoxItemCollection Items { get { return m_items; } }
        public int ItemCount { get { return base.Items.Count; } }
        public object ImageList { get; set; }
        public HotTrackSelectMode HotTrackSelectMode { get; set; }
        public new BorderStyles BorderStyle { get; set; }

        public SortOrder SortOrder
        {
            get { return Sorted ? SortOrder.Ascending : SortOrder.None; }
            set { Sorted = value != SortOrder.None; }
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0) return;
            object item = base.Items[e.Index];
            ImageListBoxItem imageItem = item as ImageListBoxItem;
            ImageList images = ImageList as ImageList;
            int x = e.Bounds.X;
            if (imageItem != null && images != null && imageItem.ImageIndex >= 0 && imageItem.ImageIndex < images.Images.Count)
            {
                e.Graphics.DrawImage(images.Images[imageItem.ImageIndex], x + 1, e.Bounds.Y + 1);
                x += images.ImageSize.Width + 3;
            }
            TextRenderer.DrawText(e.Graphics, item.ToString(), e.Font, new Point(x, e.Bounds.Y + 2), e.ForeColor);
            e.DrawFocusRectangle();
        }
    }

    /// <summary>A button that shows its drop-down menu below itself.</summary>
    public class DropDownButton : SimpleButton
    {
        public bool AllowFocus { get; set; }
        public new object ImageList { get; set; }
        public IDXDropDownControl DropDownControl { get; set; }

        public void ShowDropDown()
        {
            if (DropDownControl != null) DropDownControl.Show(this, new Point(0, Height));
        }
    }
}
