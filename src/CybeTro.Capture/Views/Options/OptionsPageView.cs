/*
 * Builds the options page in code as a two-column table of labels and editors, each bound to a
 * property of OptionsPageData and written back when the editor validates. Save first forces every
 * binding to write, then copies the values from _data into the active user profile, the instance
 * settings and the shared user profiles, saving each, and clears IsDirty. The undo button only
 * calls _data.Reset.
 */
using System;
using System.Windows.Forms;
using CybeTro.Capture.Core.Globalization;
using CybeTro.Capture.Core.Model;

namespace CybeTro.Capture.Views.Options
{
    /// <summary>
    /// Opções do usuário e da instância, ligadas a <see cref="OptionsPageData"/>: os dispositivos a
    /// usar, o envio, os endereços do portal, o idioma e o tema. Gravar guarda cada opção onde ela
    /// é lida: no perfil, nas configurações da instância ou nos perfis dos usuários.
    /// </summary>
    internal class OptionsPageView : UserControl
    {
        private readonly OptionsPageData _data = new OptionsPageData();
        /// <summary>
        /// Column 0 holds the labels and column 1 the editors; AutoScroll lets the rows scroll when
        /// the page is shorter than the table.
        /// </summary>
        private readonly TableLayoutPanel _layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };

        public OptionsPageView()
        {
            // Labels size to their text and the editors take the remaining width.
            _layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            _layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));

            AddText("Usuário", "UserName");
            AddText("Local do usuário", "UserLocationCode");
            AddText("Estação", "StationId");
            AddText("Local da estação", "StationLocationName");
            AddText("Definições atualizadas em", "DefinitionsLastUpdate");
            AddList("Scanner", "DeviceScannerSelected", _data.DeviceScannerList, "Name", "Name");
            AddList("Webcam", "DeviceWebcamSelected", _data.DeviceWebcamList, "Name", "Name");
            AddList("Leitor biométrico", "DeviceFingerprintSelected", _data.DeviceFingerprintList, "Name", "Name");
            // The document type lists every value of the enum and binds SelectedItem, since the
            // items are the enum values themselves; formatting is off for this binding.
            var documentType = new ComboBox { Name = "DocumentType", DropDownStyle = ComboBoxStyle.DropDownList, DataSource = Enum.GetValues(typeof(EODeviceSupportedFileTypes)) };
            documentType.DataBindings.Add("SelectedItem", _data, "DocumentType", false, DataSourceUpdateMode.OnValidation);
            AddRow("Tipo de documento", documentType);
            var removable = new CheckBox { Name = "AutoLoadImagesFromRemovableDisk", AutoSize = true };
            removable.DataBindings.Add("Checked", _data, "AutoLoadImagesFromRemovableDisk", false, DataSourceUpdateMode.OnValidation);
            AddRow("Carregar imagens de unidade removível", removable);
            // These editors accept 0 to int.MaxValue, 0 being the NumericUpDown default minimum.
            AddNumber("Intervalo de envio (segundos)", "UploadBackUploaderInterval");
            AddNumber("Tamanho dos blocos de envio (KB)", "UploadPieceFactor");
            AddNumber("Lotes mantidos no arquivo", "UploadMaxLocalCount");
            AddNumber("Tentativas de envio", "UploadMaxErrorCount");
            // Passing false makes the two addresses editable; the other text rows stay read-only.
            AddText("Endereço do portal", "ClientUrl", false);
            AddText("Endereço de envio de arquivos", "ClientUploadUrl", false);
            // Languages show their Value and store their Key in LanguageSelected.
            AddList("Idioma", "LanguageSelected", _data.Languages, "Value", "Key");
            AddList("Tema", "SkinSelected", _data.Skins, "SkinName", "SkinName");

            var save = new Button { Name = "saveButton", Text = Strings.GetString("Salvar"), AutoSize = true };
            var reset = new Button { Name = "resetButton", Text = Strings.GetString("Desfazer"), AutoSize = true };
            save.Click += delegate { Save(); };
            reset.Click += delegate { _data.Reset(); };
            var buttons = new FlowLayoutPanel { AutoSize = true };
            buttons.Controls.AddRange(new Control[] { save, reset });
            // The buttons take column 1 of a new row below the editors.
            _layout.Controls.Add(buttons, 1, _layout.RowCount++);
            Controls.Add(_layout);
        }

        internal OptionsPageData Data
        {
            get { return _data; }
        }

        private void AddRow(string label, Control control)
        {
            // Both cells use the current RowCount, which is then incremented, so rows follow the
            // order of the calls.
            _layout.Controls.Add(new Label { Text = Strings.GetString(label), AutoSize = true, Anchor = AnchorStyles.Left }, 0, _layout.RowCount);
            _layout.Controls.Add(control, 1, _layout.RowCount++);
        }

        private void AddText(string label, string member, bool readOnly = true)
        {
            var text = new TextBox { Name = member, ReadOnly = readOnly, Width = 400 };
            // With OnValidation a typed value reaches _data only when the box validates, usually
            // on losing focus.
            text.DataBindings.Add("Text", _data, member, true, DataSourceUpdateMode.OnValidation);
            AddRow(label, text);
        }

        private void AddNumber(string label, string member)
        {
            var number = new NumericUpDown { Name = member, Maximum = int.MaxValue };
            number.DataBindings.Add("Value", _data, member, true, DataSourceUpdateMode.OnValidation);
            AddRow(label, number);
        }

        private void AddList(string label, string member, object items, string displayMember, string valueMember)
        {
            // What is bound to member is the selected value, not the displayed text.
            var list = new ComboBox { Name = member, DropDownStyle = ComboBoxStyle.DropDownList, Width = 400, DisplayMember = displayMember, ValueMember = valueMember, DataSource = items };
            list.DataBindings.Add("SelectedValue", _data, member, true, DataSourceUpdateMode.OnValidation);
            AddRow(label, list);
        }

        /// <summary>
        /// Grava as opções: dispositivos, tipo de documento e unidade removível no perfil; envio e
        /// endereços nas configurações da instância; idioma e tema nos perfis dos usuários.
        /// </summary>
        internal void Save()
        {
            // Writing every binding first pushes edits still held by a focused control into _data,
            // so the copies below do not miss them.
            foreach (Control control in _layout.Controls)
                foreach (Binding binding in control.DataBindings)
                    binding.WriteValue();
            UserProfile profile = UserProfiles.Instance.ActiveProfile;
            // A null device selection is stored as an empty string.
            profile.Options.DefaultScannerDevice = _data.DeviceScannerSelected ?? string.Empty;
            profile.Options.DefaultWebcamDevice = _data.DeviceWebcamSelected ?? string.Empty;
            profile.Options.DefaultFingerprintDevice = _data.DeviceFingerprintSelected ?? string.Empty;
            profile.Options.DocumentType = _data.DocumentType;
            profile.Options.LoadDocumentImagesFromRemovableDrive = _data.AutoLoadImagesFromRemovableDisk;
            profile.Save();

            Settings settings = Settings.Instance;
            settings.Upload.UploadInterval = _data.UploadBackUploaderInterval;
            settings.Upload.PieceFactor = _data.UploadPieceFactor;
            settings.Upload.MaxLocalCount = _data.UploadMaxLocalCount;
            settings.Upload.MaxErrorCount = _data.UploadMaxErrorCount;
            settings.ClientAddress = _data.ClientUrl;
            settings.ClientUploadAddress = _data.ClientUploadUrl;
            // Instance settings are saved under the name of the selected instance.
            settings.Save(Instances.InstancesLoad.InstanceSelected.InstanceName);

            UserProfiles.Instance.Locale = _data.LanguageSelected;
            UserProfiles.Instance.SkinTheme = _data.SkinSelected;
            UserProfiles.Instance.Save();
            _data.IsDirty = false;
        }
    }
}
