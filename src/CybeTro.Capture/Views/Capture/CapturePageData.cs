using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CybeTro.Capture.Core.Model;
using CybeTro.Capture.Data;
using O2S.Components.PDF4NET;
using O2S.Components.PDFRender4NET;

namespace CybeTro.Capture.Views.Capture
{
    /// <summary>
    /// Dados da página de captura: origens, classes e tipos que as definições do usuário permitem
    /// (as classes da origem escolhida, os tipos da origem e classe escolhidas), os arquivos
    /// capturados com o seu tipo e a captura pedida por um link (post), que fixa a origem, a classe e
    /// os tipos que nomeia e preenche os índices que traz.
    /// </summary>
    internal class CapturePageData
    {
        private readonly Definition _definitions;
        private EOSource _selectedSource;
        private EOClass _selectedClass;
        private string _batchFolder;

        public CapturePageData(PostDefinition post)
        {
            // A ação depois do envio pedida por outro sistema só é executada quando o portal permite.
            if (post != null && !Settings.Instance.Rules.AllowCustomPostDefinitions)
                post.Result = new POResult();
            Post = post;
            _definitions = UserProfiles.Instance.ActiveProfile.Definitions;
            Sources = new EOSourceList(_definitions.Sources.Where(s => _definitions.SourceClassType.Any(c => c.SourceId == s.Id) && IsPosted(Post == null ? null : Post.Capture.Source, s.Code)).ToList());
            Classes = new EOClassList();
            Types = new EOTypeList();
            Files = new FileCapturedList();
        }

        public PostDefinition Post { get; private set; }

        public EOSourceList Sources { get; private set; }

        public EOClassList Classes { get; private set; }

        public EOTypeList Types { get; private set; }

        public FileCapturedList Files { get; private set; }

        public bool IsBatchScan { get; set; }

        public EOType SelectedType { get; set; }

        /// <summary>
        /// A origem escolhida; as classes passam a ser as que ela pode capturar.
        /// </summary>
        public EOSource SelectedSource
        {
            get { return _selectedSource; }
            set
            {
                _selectedSource = value;
                var classIds = _definitions.SourceClassType.Where(c => value != null && c.SourceId == value.Id).Select(c => c.ClassId).ToList();
                Refill(Classes, _definitions.Classes.Where(c => classIds.Contains(c.Id) && IsPosted(Post == null ? null : Post.Capture.Class, c.Code)));
            }
        }

        /// <summary>
        /// A classe escolhida; os tipos passam a ser os da origem e classe escolhidas.
        /// </summary>
        public EOClass SelectedClass
        {
            get { return _selectedClass; }
            set
            {
                _selectedClass = value;
                var typeIds = _definitions.SourceClassType.Where(c => _selectedSource != null && value != null && c.SourceId == _selectedSource.Id && c.ClassId == value.Id).Select(c => c.TypeId).ToList();
                Refill(Types, _definitions.Types.Where(t => typeIds.Contains(t.Id) && (Post == null || Post.Capture.Types.Count == 0 || Post.Capture.Types.Any(p => p.Code == t.Code))));
                SelectedType = null;

                // Os valores que o post traz vão para os índices da classe.
                if (Post != null && value != null)
                    foreach (POCaptureIndex posted in Post.Capture.Indexes)
                        foreach (EOIndex index in value.Indexes.Where(i => i.Code == posted.Code))
                            index.Value = posted.Value ?? string.Empty;
            }
        }

        /// <summary>
        /// Pasta dos arquivos desta captura, dentro da pasta de captura do usuário; criada no primeiro uso.
        /// </summary>
        public string BatchFolder
        {
            get
            {
                if (_batchFolder == null)
                    _batchFolder = Path.Combine(UserProfiles.Instance.ActiveProfile.ImageCaptureFolder, Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(_batchFolder);
                return _batchFolder;
            }
        }

        /// <summary>
        /// Tira os arquivos da captura. Com clearBatchFolder começa uma nova captura: a pasta dos
        /// arquivos é apagada e os índices da classe ficam vazios, menos os fixos (sticky). Sem ele
        /// os arquivos ficam na pasta e os índices como estão: a digitalização em lote insere as
        /// páginas de novo, uma a uma, e envia cada lote com a mesma indexação.
        /// </summary>
        public void Reset(bool clearBatchFolder)
        {
            Files.Clear();
            if (!clearBatchFolder)
                return;

            if (_selectedClass != null)
                foreach (EOIndex index in _selectedClass.Indexes.Where(i => !i.IsSticky))
                    index.Value = string.Empty;
            if (_batchFolder != null && Directory.Exists(_batchFolder))
                Directory.Delete(_batchFolder, true);
            _batchFolder = null;
        }

        /// <summary>
        /// Sem post, ou sem o item no post, todos valem; senão só o que tem o código nomeado.
        /// </summary>
        private static bool IsPosted(POCaptureType posted, string code)
        {
            return posted == null || string.IsNullOrEmpty(posted.Code) || posted.Code == code;
        }

        private static void Refill<T>(BindingList<T> list, IEnumerable<T> items)
        {
            var newItems = items.ToList();
            list.RaiseListChangedEvents = false;
            list.Clear();
            newItems.ForEach(list.Add);
            list.RaiseListChangedEvents = true;
            list.ResetBindings();
        }

        /// <summary>
        /// Arquivo capturado: o tipo (Folder, null enquanto não classificado) e a ordem no tipo.
        /// </summary>
        internal class FileCaptured
        {
            public FileCaptured(string fileName, EOType folder, int order)
            {
                FileName = fileName;
                Folder = folder;
                Order = order;
            }

            public string FileName { get; private set; }
            public EOType Folder { get; set; }
            public int Order { get; set; }

            /// <summary>
            /// Imagem que pode ser vista e girada.
            /// </summary>
            public bool IsSupportedImageFile
            {
                get { return ImageExtensions.Contains(Path.GetExtension(FileName).ToLowerInvariant()); }
            }

            private static readonly string[] ImageExtensions = { ".jpg", ".jpeg", ".png", ".bmp", ".gif", ".tif", ".tiff" };

            /// <summary>
            /// Mostra o arquivo numa janela, em tamanho real: a imagem, ou as páginas do PDF. Outros
            /// arquivos não têm visualização.
            /// </summary>
            public void ShowFilePreview()
            {
                List<Image> pages = new List<Image>();
                if (IsSupportedImageFile)
                {
                    // Lida para a memória, para que o arquivo possa ser girado ou apagado com a janela aberta;
                    // a cópia em Bitmap é a que o PictureBox pinta no Mono.
                    using (Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(FileName))))
                        pages.Add(new Bitmap(image));
                }
                else if (Path.GetExtension(FileName).Equals(".pdf", StringComparison.InvariantCultureIgnoreCase))
                {
                    using (FileStream stream = File.OpenRead(FileName))
                    {
                        PDFFile pdf = PDFFile.Open(stream);
                        for (int page = 0; page < PageCount; page++)
                            pages.Add(pdf.GetPageImage(page, 96));
                    }
                }
                else
                {
                    return;
                }

                Form form = new Form { Text = Path.GetFileName(FileName), Size = new Size(800, 600), StartPosition = FormStartPosition.CenterScreen, ShowIcon = false };
                FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = SystemColors.AppWorkspace };
                pages.ForEach(page => panel.Controls.Add(new PictureBox { Image = page, SizeMode = PictureBoxSizeMode.AutoSize }));
                form.Controls.Add(panel);
                form.FormClosed += delegate
                {
                    pages.ForEach(page => page.Dispose());
                    form.Dispose();
                };
                form.Show();
            }

            /// <summary>
            /// Passa do tamanho recomendado por arquivo, ou por página em média.
            /// </summary>
            public bool IsFileOversized
            {
                get
                {
                    var upload = Settings.Instance.Upload;
                    long size = new FileInfo(FileName).Length;
                    return size > upload.DocumentSizeAlertThreshold
                        || (upload.DocumentPageSizeAlertThreshold > 0 && size / Math.Max(1, PageCount) > upload.DocumentPageSizeAlertThreshold);
                }
            }

            private int PageCount
            {
                get
                {
                    try
                    {
                        using (FileStream stream = File.OpenRead(FileName))
                        {
                            if (Path.GetExtension(FileName).Equals(".pdf", StringComparison.InvariantCultureIgnoreCase))
                                return new PDFFixedDocument(stream).Pages.Count;
                            using (Image image = Image.FromStream(stream))
                                return image.GetFrameCount(System.Drawing.Imaging.FrameDimension.Page);
                        }
                    }
                    catch (Exception)
                    {
                        return 1;
                    }
                }
            }
        }

        internal class FileCapturedList : List<FileCaptured>
        {
            public FileCaptured GetFileCaptureItem(string fileName)
            {
                return this.FirstOrDefault(f => f.FileName.Equals(fileName, StringComparison.InvariantCultureIgnoreCase));
            }
        }
    }
}
