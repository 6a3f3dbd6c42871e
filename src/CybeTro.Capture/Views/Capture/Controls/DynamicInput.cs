using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using CybeTro.Capture.Core;
using CybeTro.Capture.Core.Globalization;
using CybeTro.Capture.Core.Model;

namespace CybeTro.Capture.Views.Capture.Controls
{
    public delegate void IndexListBoxBindingEventHandler(object sender, IndexListBoxBindingEventArgs e);

    public delegate void IndexLinkedListBoxBindingEventHandler(object sender, IndexLinkedListBoxBindingEventArgs e);

    public delegate void IndexLinkedListBoxRelationsBindingEventHandler(object sender, IndexLinkedListBoxRelationsBindingEventArgs e);

    public delegate void TypeListBindingEventHandler(object sender, TypeListBindingEventArgs e);

    /// <summary>
    /// Pede a lista (ListBox) do índice do tipo lista.
    /// </summary>
    public class IndexListBoxBindingEventArgs : EventArgs
    {
        public IndexListBoxBindingEventArgs(EOIndex index)
        {
            Index = index;
        }

        public EOIndex Index { get; private set; }
        public EOListBox ListBox { get; set; }
    }

    /// <summary>
    /// Pede a lista encadeada (LinkedListBox) do índice do tipo lista encadeada.
    /// </summary>
    public class IndexLinkedListBoxBindingEventArgs : EventArgs
    {
        public IndexLinkedListBoxBindingEventArgs(EOIndex index)
        {
            Index = index;
        }

        public EOIndex Index { get; private set; }
        public EOLinkedListBox LinkedListBox { get; set; }
    }

    /// <summary>
    /// Pede as relações em que a lista encadeada do índice é a filha: que itens ela mostra para cada
    /// item escolhido na lista mãe.
    /// </summary>
    public class IndexLinkedListBoxRelationsBindingEventArgs : EventArgs
    {
        public IndexLinkedListBoxRelationsBindingEventArgs(EOIndex index, EOLinkedListBox linkedListBox)
        {
            Index = index;
            LinkedListBox = linkedListBox;
        }

        public EOIndex Index { get; private set; }
        public EOLinkedListBox LinkedListBox { get; private set; }
        public IEnumerable<EOLinkedListBoxRelation> Relations { get; set; }
    }

    /// <summary>
    /// Pede os tipos de documento que o índice de lista de tipos oferece.
    /// </summary>
    public class TypeListBindingEventArgs : EventArgs
    {
        public TypeListBindingEventArgs(EOIndex index)
        {
            Index = index;
        }

        public EOIndex Index { get; private set; }
        public IEnumerable<EOType> Types { get; set; }
    }

    /// <summary>
    /// Campos de indexação: um editor por índice visível da classe (DataSource, uma lista de EOIndex),
    /// pelo tipo de dado: texto, número, valor (MONEY), data, lista, lista encadeada (os itens da filha
    /// seguem o item escolhido na mãe) e lista de tipos. O que é digitado vai para EOIndex.Value, e um
    /// valor mudado no índice aparece no editor. Obrigatório vazio ou formato errado cancelam a
    /// validação do editor, de modo que ValidateChildren() da página recusa o envio.
    /// </summary>
    internal class DynamicInput : UserControl
    {
        /// <summary>
        /// Um valor (MONEY) é digitado em português (1.234,56), que o envio converte.
        /// </summary>
        private static readonly CultureInfo MoneyCulture = new CultureInfo("pt-BR", false);
        private const string DateFormat = "dd/MM/yyyy";

        private readonly TableLayoutPanel _table = new TableLayoutPanel { ColumnCount = 1, Dock = DockStyle.Top, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
        private readonly ErrorProvider _errorProvider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        private readonly Dictionary<EOIndex, Control> _editors = new Dictionary<EOIndex, Control>();
        private readonly List<LinkedEditor> _linkedEditors = new List<LinkedEditor>();
        private object _dataSource;
        private BindingSource _parent;
        private IBindingList _indexes;
        private bool _updating;

        /// <summary>
        /// Lista encadeada de um índice: a sua lista, a mãe (outro índice da classe) e as relações.
        /// </summary>
        private class LinkedEditor
        {
            public EOIndex Index;
            public EOLinkedListBox ListBox;
            public List<EOLinkedListBoxRelation> Relations;
            public LinkedEditor Parent;
            public ComboBox Editor;
        }

        public DynamicInput()
        {
            AutoScroll = true;
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            Controls.Add(_table);
        }

        public event IndexListBoxBindingEventHandler OnIndexListBoxBinding;

        public event IndexLinkedListBoxBindingEventHandler OnIndexLinkedListBoxBinding;

        public event IndexLinkedListBoxRelationsBindingEventHandler OnIndexLinkedListBoxRelationsBinding;

        public event TypeListBindingEventHandler OnTypeListBinding;

        /// <summary>
        /// A lista de índices, ou uma BindingSource com DataMember sobre outra BindingSource (os
        /// índices da classe atual): então os editores seguem o item atual da mãe, que o Mono não
        /// repassa à filha.
        /// </summary>
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                if (_parent != null)
                    _parent.CurrentChanged -= Parent_CurrentChanged;
                _dataSource = value;
                BindingSource source = value as BindingSource;
                _parent = source != null && !string.IsNullOrEmpty(source.DataMember) ? source.DataSource as BindingSource : null;
                if (_parent != null)
                    _parent.CurrentChanged += Parent_CurrentChanged;
                Follow(_parent != null ? MemberList(_parent.Current, source.DataMember) : value as IBindingList);
            }
        }

        private static IBindingList MemberList(object item, string member)
        {
            PropertyDescriptor property = item == null ? null : TypeDescriptor.GetProperties(item).Find(member, true);
            return property == null ? null : property.GetValue(item) as IBindingList;
        }

        private void Parent_CurrentChanged(object sender, EventArgs e)
        {
            IBindingList indexes = MemberList(_parent.Current, ((BindingSource)_dataSource).DataMember);
            if (indexes != _indexes)
                Follow(indexes);
        }

        private void Follow(IBindingList indexes)
        {
            if (_indexes != null)
                _indexes.ListChanged -= Indexes_ListChanged;
            _indexes = indexes;
            if (_indexes != null)
                _indexes.ListChanged += Indexes_ListChanged;
            BuildEditors();
        }

        private void Indexes_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                EOIndex index = e.NewIndex >= 0 && e.NewIndex < _indexes.Count ? _indexes[e.NewIndex] as EOIndex : null;
                if (index != null && _editors.ContainsKey(index))
                    ShowValue(index);
                return;
            }
            BuildEditors();
        }

        /// <summary>
        /// Refaz os editores para os índices da lista.
        /// </summary>
        private void BuildEditors()
        {
            _table.SuspendLayout();
            foreach (Control control in _table.Controls.Cast<Control>().ToList())
            {
                _errorProvider.SetError(control, string.Empty);
                control.Dispose();
            }
            _table.Controls.Clear();
            _table.RowStyles.Clear();
            _table.RowCount = 0;
            _editors.Clear();
            _linkedEditors.Clear();

            List<EOIndex> indexes = _indexes == null ? new List<EOIndex>() : _indexes.OfType<EOIndex>().Where(i => !i.IsHidden).OrderBy(i => i.Order).ToList();
            foreach (EOIndex index in indexes)
            {
                Control editor = CreateEditor(index);
                editor.Name = index.Code;
                editor.Dock = DockStyle.Fill;
                editor.Enabled = index.IsEditableCapture;
                editor.Validating += (sender, e) =>
                {
                    string error = Check(index);
                    _errorProvider.SetError(editor, error);
                    e.Cancel = error.Length > 0;
                };
                _editors[index] = editor;

                Label label = new Label { Text = index.IsRequired ? index.Name + " *" : index.Name, AutoSize = true, Margin = new Padding(3, 6, 3, 0) };
                _table.Controls.Add(label, 0, _table.RowCount++);
                _table.Controls.Add(editor, 0, _table.RowCount++);
            }

            // A mãe de uma lista encadeada é a lista do índice que as suas relações nomeiam.
            foreach (LinkedEditor linked in _linkedEditors)
                linked.Parent = _linkedEditors.FirstOrDefault(p => p != linked && p.ListBox != null && linked.Relations.Any(r => r.ParentId == p.ListBox.Id));
            foreach (EOIndex index in indexes)
                ShowValue(index);
            _table.ResumeLayout();
        }

        private Control CreateEditor(EOIndex index)
        {
            if ((index.Mode & EOIndexMode.TypeListBox) == EOIndexMode.TypeListBox)
            {
                TypeListBindingEventArgs args = new TypeListBindingEventArgs(index);
                if (OnTypeListBinding != null)
                    OnTypeListBinding(this, args);
                ComboBox types = ListEditor(index, args.Types == null ? new string[0] : args.Types.Select(t => t.Name));
                // Os tipos seguem a classe; a lista é lida de novo ao abrir.
                types.DropDown += delegate { FillList(types, index, args.Types == null ? new string[0] : args.Types.Select(t => t.Name)); };
                return types;
            }

            switch (index.DataType)
            {
                case EOIndexDataType.ListBox:
                    {
                        IndexListBoxBindingEventArgs args = new IndexListBoxBindingEventArgs(index);
                        if (OnIndexListBoxBinding != null)
                            OnIndexListBoxBinding(this, args);
                        return ListEditor(index, args.ListBox == null ? new string[0] : args.ListBox.Items.OrderBy(i => i.Order).Select(i => i.Text));
                    }

                case EOIndexDataType.LinkedListBox:
                    {
                        IndexLinkedListBoxBindingEventArgs args = new IndexLinkedListBoxBindingEventArgs(index);
                        if (OnIndexLinkedListBoxBinding != null)
                            OnIndexLinkedListBoxBinding(this, args);
                        IndexLinkedListBoxRelationsBindingEventArgs relations = new IndexLinkedListBoxRelationsBindingEventArgs(index, args.LinkedListBox);
                        if (args.LinkedListBox != null && OnIndexLinkedListBoxRelationsBinding != null)
                            OnIndexLinkedListBoxRelationsBinding(this, relations);
                        LinkedEditor linked = new LinkedEditor
                        {
                            Index = index,
                            ListBox = args.LinkedListBox,
                            Relations = relations.Relations == null ? new List<EOLinkedListBoxRelation>() : relations.Relations.Where(r => args.LinkedListBox != null && r.ChildId == args.LinkedListBox.Id).ToList(),
                            Editor = ListEditor(index, new string[0])
                        };
                        _linkedEditors.Add(linked);
                        return linked.Editor;
                    }

                case EOIndexDataType.Boolean:
                    {
                        CheckBox check = new CheckBox { AutoSize = true };
                        check.CheckedChanged += delegate { WriteValue(index, check.Checked.ToString()); };
                        return check;
                    }

                default:
                    {
                        TextBox text = new TextBox();
                        if (index.Size > 0)
                            text.MaxLength = index.Size;
                        if (index.DataType == EOIndexDataType.Memo)
                        {
                            text.Multiline = true;
                            text.ScrollBars = ScrollBars.Vertical;
                            text.Height = 60;
                        }
                        text.TextChanged += delegate { WriteValue(index, text.Text); };
                        return text;
                    }
            }
        }

        private ComboBox ListEditor(EOIndex index, IEnumerable<string> items)
        {
            ComboBox list = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            FillList(list, index, items);
            list.SelectedIndexChanged += delegate
            {
                WriteValue(index, list.SelectedIndex < 0 ? string.Empty : (string)list.SelectedItem);
            };
            return list;
        }

        /// <summary>
        /// Os itens da lista; um índice não obrigatório pode ficar vazio (o item em branco).
        /// </summary>
        private void FillList(ComboBox list, EOIndex index, IEnumerable<string> items)
        {
            bool updating = _updating;
            _updating = true;
            list.BeginUpdate();
            list.Items.Clear();
            if (!index.IsRequired)
                list.Items.Add(string.Empty);
            list.Items.AddRange(items.Cast<object>().ToArray());
            list.SelectedIndex = list.Items.IndexOf(index.Value ?? string.Empty);
            list.EndUpdate();
            _updating = updating;
        }

        /// <summary>
        /// Grava o que foi digitado ou escolhido no índice; as listas filhas passam a mostrar os itens
        /// do novo item da mãe.
        /// </summary>
        private void WriteValue(EOIndex index, string value)
        {
            if (_updating)
                return;
            _updating = true;
            try
            {
                index.Value = value;
            }
            finally
            {
                _updating = false;
            }
            RefreshChildren(index);
        }

        /// <summary>
        /// Mostra no editor o valor do índice.
        /// </summary>
        private void ShowValue(EOIndex index)
        {
            if (_updating)
                return;
            _updating = true;
            try
            {
                Control editor = _editors[index];
                string value = index.Value ?? string.Empty;
                LinkedEditor linked = _linkedEditors.FirstOrDefault(l => l.Index == index);
                if (linked != null)
                    FillList(linked.Editor, index, LinkedItems(linked));
                else if (editor is ComboBox)
                    ((ComboBox)editor).SelectedIndex = ((ComboBox)editor).Items.IndexOf(value);
                else if (editor is CheckBox)
                    ((CheckBox)editor).Checked = value.Equals(bool.TrueString, StringComparison.InvariantCultureIgnoreCase);
                else if (editor.Text != value)
                    editor.Text = value;
            }
            finally
            {
                _updating = false;
            }
            RefreshChildren(index);
        }

        /// <summary>
        /// Os itens das listas filhas do índice seguem o item escolhido nele; um valor que a filha não
        /// tem mais é apagado.
        /// </summary>
        private void RefreshChildren(EOIndex index)
        {
            foreach (LinkedEditor child in _linkedEditors.Where(c => c.Parent != null && c.Parent.Index == index))
            {
                List<string> items = LinkedItems(child).ToList();
                if (!string.IsNullOrEmpty(child.Index.Value) && !items.Contains(child.Index.Value))
                    child.Index.Value = string.Empty;
                FillList(child.Editor, child.Index, items);
                RefreshChildren(child.Index);
            }
        }

        /// <summary>
        /// Sem mãe, todos os itens da lista; com mãe, os que as relações ligam ao item escolhido nela.
        /// </summary>
        private static IEnumerable<string> LinkedItems(LinkedEditor linked)
        {
            if (linked.ListBox == null)
                return new string[0];
            IEnumerable<EOLinkedListBoxItem> items = linked.ListBox.Items;
            if (linked.Parent != null)
            {
                EOLinkedListBoxItem parentItem = linked.Parent.ListBox.Items.FirstOrDefault(i => i.Text == linked.Parent.Index.Value);
                items = items.Where(i => parentItem != null && linked.Relations.Any(r => r.ParentId == linked.Parent.ListBox.Id && r.ParentItemId == parentItem.Id && r.ChildItemId == i.Id));
            }
            return items.OrderBy(i => i.Order).Select(i => i.Text).ToList();
        }

        private static bool IsMoney(EOIndex index)
        {
            return index.DataType == EOIndexDataType.Numeric && (index.Mode & EOIndexMode.Money) == EOIndexMode.Money;
        }

        /// <summary>
        /// O erro do valor do índice, ou vazio quando ele vale.
        /// </summary>
        private static string Check(EOIndex index)
        {
            string value = (index.Value ?? string.Empty).Trim();
            if (value.Length == 0)
                return index.IsRequired ? Strings.GetString("Campo obrigatório.") : string.Empty;

            decimal money;
            DateTime date;
            if (IsMoney(index) && !decimal.TryParse(value, NumberStyles.Number, MoneyCulture, out money))
                return Strings.GetString("Valor inválido.");
            if (index.DataType == EOIndexDataType.Numeric && !IsMoney(index) && !value.IsNumeric())
                return Strings.GetString("Informe somente números.");
            if (index.DataType == EOIndexDataType.DateTime && !DateTime.TryParseExact(value, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return string.Format(Strings.GetString("Data inválida ({0})."), DateFormat.ToLowerInvariant());
            return string.Empty;
        }
    }
}
