// Stand-in for DevExpress (a commercial WinForms suite that no registry serves): the option
// classes, enums and small collections that the designer code sets, kept as plain properties.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
}

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
    }

    public class AppearanceObject
    {
        private readonly AppearanceOptions m_options = new AppearanceOptions();
        public Color BackColor { get; set; }
        public AppearanceOptions Options { get { return m_options; } }
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>A menu that a drop-down button can show below itself.</summary>
    public interface IDXDropDownControl
    {
        void Show(System.Windows.Forms.Control owner, Point position);
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat }
    public enum ButtonPredefines { Ellipsis, Combo, Glyph }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
    }

    public class EditorButtonCollection : List<EditorButton> { }

    /// <summary>Wraps a value for a combo box; the combo box lists the value itself.</summary>
    public class ComboBoxItem
    {
        public ComboBoxItem(object value) { Value = value; }
        public object Value { get; private set; }
    }

    public class ImageListBoxItem
    {
        public ImageListBoxItem(object value, int imageIndex)
        {
            Value = value;
            ImageIndex = imageIndex;
        }
        public object Value { get; private set; }
        public int ImageIndex { get; private set; }
        public override string ToString() { return Value == null ? string.Empty : Value.ToString(); }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }
        public object Value { get; private set; }
        public string Description { get; private set; }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public class MaskProperties
    {
        public string EditMask { get; set; }
    }
}
