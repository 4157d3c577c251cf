// Stand-in for DevExpress: editor settings ("repository items"). Where an editor owns the item,
// the settings that change behaviour are passed on to the plain Windows Forms control.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>The items of a combo box; a ComboBoxItem is listed as its value.</summary>
    public class ComboBoxItemCollection
    {
        private readonly ComboBox.ObjectCollection m_items;

        internal ComboBoxItemCollection(ComboBox owner) { m_items = owner.Items; }

        public int Count { get { return m_items.Count; } }
        public object this[int index] { get { return m_items[index]; } }

        public void AddRange(object[] items) { AddRange((ICollection)items); }

        public void AddRange(ICollection items)
        {
            foreach (object item in items)
                m_items.Add(item is ComboBoxItem ? ((ComboBoxItem)item).Value : item);
        }
    }

    public class RadioGroupItemCollection : List<RadioGroupItem>
    {
        internal event EventHandler Changed;

        public new void AddRange(IEnumerable<RadioGroupItem> items)
        {
            base.AddRange(items);
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    public class ImageListBoxItemCollection
    {
        private readonly ListBox.ObjectCollection m_items;

        internal ImageListBoxItemCollection(ListBox owner) { m_items = owner.Items; }

        public int Add(object item) { return m_items.Add(item); }
        public void Clear() { m_items.Clear(); }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        private readonly EditorButtonCollection m_buttons = new EditorButtonCollection();

        public string Name { get; set; }
        public bool AutoHeight { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public EditorButtonCollection Buttons { get { return m_buttons; } }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemCollection : List<RepositoryItem> { }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private readonly TextBox m_owner;

        public RepositoryItemTextEdit() { }
        internal RepositoryItemTextEdit(TextBox owner) { m_owner = owner; }

        public int MaxLength
        {
            // With no owning text box, the setters of MaxLength and ReadOnly drop the value and
            // the getters give 0 and false in this stub, whereas a DevExpress repository item
            // keeps the values it is given.
            get { return m_owner == null ? 0 : m_owner.MaxLength; }
            set { if (m_owner != null) m_owner.MaxLength = value; }
        }

        public bool ReadOnly
        {
            get { return m_owner != null && m_owner.ReadOnly; }
            set { if (m_owner != null) m_owner.ReadOnly = value; }
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        internal RepositoryItemMemoEdit(TextBox owner) : base(owner) { }
    }

    public class RepositoryItemComboBox : RepositoryItem
    {
        private readonly ComboBoxItemCollection m_items;

        internal RepositoryItemComboBox(ComboBox owner)
        {
            m_items = new ComboBoxItemCollection(owner);
        }

        public ComboBoxItemCollection Items { get { return m_items; } }

        /// <summary>With the text editor disabled, the user only picks; code may still set any text.</summary>
        public TextEditStyles TextEditStyle { get; set; }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public RepositoryItemImageComboBox() : base(new ComboBox()) { }
        internal RepositoryItemImageComboBox(ComboBox owner) : base(owner) { }
    }

    public class RepositoryItemTimeEdit : RepositoryItem { }

    public class RepositoryItemDateEdit : RepositoryItem
    {
        private readonly RepositoryItemTimeEdit m_timeProperties = new RepositoryItemTimeEdit();

        /// <summary>A value equal to NullDate is shown as NullText.</summary>
        public object NullDate { get; set; }
        public string NullText { get; set; }
        public RepositoryItemTimeEdit VistaTimeProperties { get { return m_timeProperties; } }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private readonly CheckBox m_owner;

        public RepositoryItemCheckEdit() { }
        internal RepositoryItemCheckEdit(CheckBox owner) { m_owner = owner; }

        public string Caption
        {
            // Without an owning check box, a Caption set here is dropped and reads back as null in
            // this stub, whereas DevExpress keeps it on the item.
            get { return m_owner == null ? null : m_owner.Text; }
            set { if (m_owner != null) m_owner.Text = value; }
        }
    }

    public class RepositoryItemImageEdit : RepositoryItem { }

    public class RepositoryItemPictureEdit : RepositoryItem { }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private readonly AppearanceObject m_appearance = new AppearanceObject();
        private readonly RadioGroupItemCollection m_items = new RadioGroupItemCollection();

        public AppearanceObject Appearance { get { return m_appearance; } }
        public RadioGroupItemCollection Items { get { return m_items; } }
    }

    public class RepositoryItemSpinEdit : RepositoryItem
    {
        private readonly NumericUpDown m_owner;
        private readonly MaskProperties m_mask = new MaskProperties();

        internal RepositoryItemSpinEdit(NumericUpDown owner) { m_owner = owner; }

        public MaskProperties Mask { get { return m_mask; } }
        public decimal Increment { get { return m_owner.Increment; } set { m_owner.Increment = value; } }
        public decimal MaxValue { get { return m_owner.Maximum; } set { m_owner.Maximum = value; } }

        public bool IsFloatValue
        {
            get { return m_owner.DecimalPlaces > 0; }
            // In this stub IsFloatValue fixes the control at two decimal places, whereas in
            // DevExpress it only says whether the value may be fractional.
            set { m_owner.DecimalPlaces = value ? 2 : 0; }
        }
    }
}
