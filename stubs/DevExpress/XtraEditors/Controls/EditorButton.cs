// Stand-in for DevExpress.XtraEditors.Controls (DevExpress WinForms, not served): the editor buttons and look-up
// columns an editor is given, and the option values the Designer sets. They are kept as data: the stand-in editors
// draw their own drop-down and spin buttons.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Default, Combo }

    public enum BorderStyles { Default, NoBorder }

    public enum BestFitMode { Default, BestFitResizePopup }

    public enum SearchMode { Default, AutoComplete }

    public class EditorButton
    {
        public EditorButton()
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        internal ButtonPredefines Kind { get; private set; }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        internal EditorButtonCollection()
        {
        }

        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons)
            {
                Add(button);
            }
        }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, int width, string caption)
        {
            FieldName = fieldName;
            Width = width;
            Caption = caption;
        }

        internal string FieldName { get; private set; }
        internal int Width { get; private set; }
        internal string Caption { get; private set; }
    }

    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
        internal LookUpColumnInfoCollection()
        {
        }
    }
}
