/*
 * Builds a paginated PDF delivery protocol: a title, an issue line and a table with one row per
 * batch and one column per configured field. DoWork validates the input, copies it into instance
 * fields, works out every column's width, then walks the batches, calling DrawHeader at the top of
 * each page and DrawRow for each batch. Both draw methods read the shared fields (margins, font
 * size and the field list with its computed ColumnSize), so DoWork must fill them and size the
 * columns before any drawing. The finished document is returned together with the protocol number.
 */
using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics;
using O2S.Components.PDF4NET.Graphics.Text;
using CybeTro.Capture.Core.Async.Worker;
using CybeTro.Capture.Core.Globalization;
using CybeTro.Capture.Core.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace CybeTro.Capture.Workers
{
    /// <summary>
    /// Excessao que ocorre quando a thread de geracao do protoloco de entrega de lotes
    /// </summary>
    class DeliveryProtocolReportWorkerException : Exception
    {
        public DeliveryProtocolReportWorkerException() : base() { }
        public DeliveryProtocolReportWorkerException(String message) : base(message) { }
        public DeliveryProtocolReportWorkerException(String message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// The fields below are overwritten by each DoWork call and then read by DrawHeader and
    /// DrawRow, so they describe only the protocol currently being drawn.
    /// </summary>
    internal sealed class DeliveryProtocolReportWorker
        : WorkerBase<DeliveryProtocolReportInputParams, String, DeliveryProtocolReportWorkerResult>
    {
        #region Fields

        #region Protocol
        private Int64 _protocolNumber;
        private Single _leftMargin = 15;
        private Single _rightMargin = 15;
        private Single _topMargin = 20;
        private Single _bottomMargin = 20;
        /// <summary>
        /// Distance from the top margin to the first row; the title, the issue line and the header
        /// bar must fit inside it, or the first row is drawn over the header.
        /// </summary>
        private Single _topPageOffset = 50;
        private Single _headerHeight = 20;
        /// <summary>
        /// Used both as the step between rows and in the page-break test, so rows and page capacity
        /// change together.
        /// </summary>
        private Single _rowHeight = 15;
        private DateTime _protocolIssueDate = DateTime.MinValue;
        private String _protocolUser = String.Empty;
        private String _protocolLocation = String.Empty;
        private String _protocolClass = String.Empty;
        /// <summary>
        /// Also restored in DoWork when the input font size is 0.
        /// </summary>
        private Int32 _protocolFontSize = 10;
        private List<EOBatch> _protocolBatches = new List<EOBatch>();
        private List<EODeliveryProtocolItem> _protocolFields = new List<EODeliveryProtocolItem>();
        #endregion

        #endregion

        #region Constructors
        public DeliveryProtocolReportWorker(DeliveryProtocolReportInputParams input)
            : base(input) { }
        #endregion

        #region Properties
        #endregion

        #region Methods

        #region Public
        #endregion

        #region Protected
        /// <summary>
        /// Preconditions: the protocol number must be at least 1, the issue date must not be
        /// DateTime.MinValue and at least one field must be given; any of these failing throws
        /// DeliveryProtocolReportWorkerException before a document is created.
        /// </summary>
        protected override DeliveryProtocolReportWorkerResult DoWork(DeliveryProtocolReportInputParams inputParams)
        {
            // Verifica inputs 
            if (inputParams.ProtocolNumber < 1)
                throw new DeliveryProtocolReportWorkerException("Invalid delivery protocol number");
            if (inputParams.IssueDate.Equals(DateTime.MinValue))
                throw new DeliveryProtocolReportWorkerException("Invalid delivery protocol issue date");
            if (inputParams.Fields.Count < 1)
                throw new DeliveryProtocolReportWorkerException("Invalid delivery protocol report columns");

            // Progress is signalled once, before drawing, and always names page 1; no signal is
            // sent as later pages are added.
            WorkerProgressSignal(String.Format(Strings.GetString("Preparando protocolo de entrega... Página {0}"), 1));

            this._protocolNumber = inputParams.ProtocolNumber;
            this._protocolIssueDate = inputParams.IssueDate;
            this._protocolUser = inputParams.UserName;
            this._protocolClass = inputParams.ClassName;
            this._protocolLocation = inputParams.LocationName;
            // Copied into a list so the drawing loop can index batches by position.
            this._protocolBatches = inputParams.Batches.ToList();
            this._protocolFields = inputParams.Fields.ToList();
            this._protocolFontSize = inputParams.FontSize;

            // A font size of 0 falls back to 10 so that text stays drawable.
            if (this._protocolFontSize == 0)
                this._protocolFontSize = 10;

            // Cria o documento PDF
            PDFFixedDocument doc = new PDFFixedDocument();

            // Cria pagina inicial
            PDFPage page = doc.Pages.Add();

            // Later pages copy this rotation and size from the first page, so changing it here
            // changes every page.
            page.Rotation = 90;

            // Define as dimensoes do papel que será utilizado para a emissão do protocolo
            page.Width = 595;
            // 595 by 842 points is A4 portrait.
            page.Height = 842;

            // Se houver fields com tamanho fixo definido, visualizador do protocolo irá comportar exatamente
            // os referidos campos e do tamanho informado na configuração ou no administrador 
            if (_protocolFields.Where(p => p.ColumnSize > 0).Any())
            {
                // Worked example: the usable width is 595 - 15 - 15 = 565. With sizes 100, 0 and
                // 0, the sum is 100 and floor((565 - 100) / 2) = 232, so each unsized column gets
                // 232. If the fixed sizes add up to more than 565, the value is negative.
                var sumOfFixedWidth = _protocolFields.Sum(p => p.ColumnSize);
                // Usable width is the page width minus both side margins.
                var pageWidth = page.Width - this._leftMargin - this._rightMargin;
                // The remaining width is shared among the unsized columns and floored to whole
                // points, so the columns can end slightly short of the right margin.
                var variableFieldWidth = (long) Math.Floor((pageWidth - sumOfFixedWidth) / _protocolFields.Count(p => p.ColumnSize == 0));
                _protocolFields.Where(p => p.ColumnSize == 0).ToList().ForEach(a => a.ColumnSize = variableFieldWidth);
            }
            else
            {
                // Do contrario, avalia-se a quantidade de campos informados e calcula-se o tamanho proporcional de cada coluna baseado na largura da pagina / quantidade de columnas
                var pageWidth = page.Width - this._leftMargin - this._rightMargin;
                // With no fixed sizes, every column gets an equal share; for 4 fields, 565 / 4 =
                // 141.25 floors to 141, leaving 1 point unused at the right.
                var variableFieldWidth = (long) Math.Floor(pageWidth / _protocolFields.Count);
                _protocolFields.ForEach(a => a.ColumnSize = variableFieldWidth);
            }

            // Desenha o cabecalho inicial
            DrawHeader(page, this._topMargin);

            // Inicia o desenho das linhas com o deslocamento fornecido pelo cabecalho.
            Single y = this._topMargin + _topPageOffset;
            for (Int32 i = 0; i < this._protocolBatches.Count; i++)
            {
                // Page break: rows start at y = 70 and a row fits while y + 15 <= 822, so y runs
                // 70, 85, ..., 805 and each page holds 50 rows before a new one is added.
                if ((y + _rowHeight) > (page.Height - this._bottomMargin))
                {
                    // cria uma nova pagina e ressete o offset y
                    page = doc.Pages.Add();
                    page.Rotation = doc.Pages[0].Rotation;
                    page.Width = doc.Pages[0].Width;
                    page.Height = doc.Pages[0].Height;

                    // Desenha o cabecalho da pagina
                    DrawHeader(page, this._topMargin);

                    // Rows on the new page start below its header at the same offset as on the
                    // first page.
                    y = this._topMargin + _topPageOffset;
                }

                DrawRow(page, this._protocolBatches[i], y);
                y += this._rowHeight;
            }

            return new DeliveryProtocolReportWorkerResult(inputParams.ProtocolNumber, doc);
        }
        #endregion

        #region Private
        /// <summary>
        /// Draws the title, the issue line and a gray header bar with column dividers and names,
        /// using ColumnSize, so it runs only after DoWork has sized the columns. topOffset is a
        /// local copy, so advancing it here does not move the caller's rows.
        /// </summary>
        private void DrawHeader(PDFPage page, Single topOffset)
        {
            // cria as canetas de desenho, fonte e brushes que serão utilizadas para desenhar 
            // as linhas (grid) do relatório
            PDFBrush fillBrush = new PDFBrush() { Color = new PDFRgbColor(Color.Black) };
            PDFPen penBlack = new PDFPen(new PDFRgbColor(), 1);
            PDFFont headerFontBold = new PDFStandardFont(PDFStandardFontFace.Helvetica, _protocolFontSize) { Bold = true };
            PDFBrush solidBrushBlack = new PDFBrush(new PDFRgbColor());
            PDFBrush solidBrushLightGray = new PDFBrush(new PDFRgbColor(192, 192, 192));

            // cria o titulo
            PDFFont titleFontBold = new PDFStandardFont(PDFStandardFontFace.Helvetica, 16) { Bold = true };
            // The measured title height places the issue line directly below the title.
            var titleHeight = PDFTextEngine.GetStringHeight("Protocolo de Entrega: {0}", titleFontBold, page.Width);
            page.Canvas.DrawString(
                String.Format(Strings.GetString("Protocolo de Entrega: {0}"), this._protocolNumber),
                titleFontBold, fillBrush, this._leftMargin, topOffset
            );

            PDFFont infoFont = new PDFStandardFont(PDFStandardFontFace.Helvetica, 10);

            var lineDescriptionHeight = PDFTextEngine.GetStringHeight("Emitido em {0} para a classe {1} por {2} a partir de {3}", infoFont, page.Width);

            page.Canvas.DrawString(
                String.Format(
                    Strings.GetString("Emitido em {0} para a classe {1} por {2} a partir de {3}"),
                    this._protocolIssueDate, this._protocolClass, this._protocolUser, this._protocolLocation
                ),
                infoFont, fillBrush, this._leftMargin, topOffset + (Single)titleHeight
            );

            // cria o cabeçalho
            topOffset += ((Single)titleHeight + (Single)lineDescriptionHeight);
            // The bar always spans the full usable width, even when the column widths add up to
            // less.
            page.Canvas.DrawRectangle(penBlack, solidBrushLightGray, this._leftMargin, topOffset, page.Width - this._leftMargin - this._rightMargin, this._headerHeight);
            // desenha as colunas                
            Single columnOffset = this._leftMargin;
            // A divider follows every column except the last, whose right edge is the rectangle's
            // border; widths 100, 232, 232 put lines at x = 115 and x = 347.
            for (Int32 i = 0; i < this._protocolFields.Count - 1; i++)
            {
                columnOffset += (Single)this._protocolFields[i].ColumnSize;
                page.Canvas.DrawLine(penBlack, columnOffset, topOffset, columnOffset, (topOffset + this._headerHeight));
            }

            columnOffset = this._leftMargin;
            for (Int32 i = 0; i < this._protocolFields.Count; i++)
            {
                String itemName = this._protocolFields[i].Name;

                // Only the names @BATCH and @DATE are replaced with translated labels; any other
                // name is drawn as given.
                switch (itemName)
                {
                    case "@BATCH":
                        itemName = Strings.GetString("Número do Lote");
                        break;
                    case "@DATE":
                        itemName = Strings.GetString("Data de Captura");
                        break;
                    default:
                        break;
                }

                // The label is placed at the horizontal midpoint of its column and half-way down
                // the header bar.
                page.Canvas.DrawString(itemName, headerFontBold, solidBrushBlack, columnOffset + (this._protocolFields[i].ColumnSize / 2), topOffset + (this._headerHeight / 2));
                columnOffset += (Single)this._protocolFields[i].ColumnSize;
            }
        }

        /// <summary>
        /// Draws one table row at topOffset with the same column boundaries as the header.
        /// </summary>
        private void DrawRow(PDFPage page, EOBatch batch, Single topOffset)
        {
            PDFFont font = new PDFStandardFont(PDFStandardFontFace.Helvetica, this._protocolFontSize);
            PDFPen penBlack = new PDFPen(new PDFRgbColor(), 1);
            PDFBrush solidBrushBlack = new PDFBrush(new PDFRgbColor());
            PDFBrush solidBrushLightGray = new PDFBrush(new PDFRgbColor(192, 192, 192));

            // desenha as bordas da linha
            PDFPath path = new PDFPath();
            // The path traces the left, bottom and right edges only; the row's top edge is the
            // header bar's bottom or the previous row's bottom line.
            path.StartSubpath(this._leftMargin, topOffset);
            path.AddLineTo(this._leftMargin, (topOffset + this._rowHeight));
            path.AddLineTo(page.Width - this._rightMargin, (topOffset + this._rowHeight));
            path.AddLineTo(page.Width - this._rightMargin, topOffset);
            page.Canvas.DrawPath(penBlack, path);

            // desenha as colunas
            Single columnOffset = this._leftMargin;
            for (Int32 i = 0; i < this._protocolFields.Count - 1; i++)
            {
                columnOffset += (Single)this._protocolFields[i].ColumnSize;
                page.Canvas.DrawLine(penBlack, columnOffset, topOffset, columnOffset, (topOffset + this._rowHeight));
            }

            columnOffset = this._leftMargin;
            for (Int32 i = 0; i < this._protocolFields.Count; i++)
            {
                String columnValue = String.Empty;
                // Rows choose the value by the field's Code, while the header translates by Name.
                switch (this._protocolFields[i].Code)
                {
                    case "@BATCH":
                        columnValue = batch.Id.ToString();
                        break;
                    case "@DATE":
                        // DateTime.ToString() with no format uses the current culture's default
                        // date and time pattern.
                        columnValue = batch.Date.ToString();
                        break;
                    default:
                        // Para os apontamentos customizados, subentende-se sempre que existe apontamento
                        // Do contrario, valor ficara em branco
                        EOBatchIndex index = batch.Indexes.Find(p => p.Code.Equals(this._protocolFields[i].Code, StringComparison.InvariantCultureIgnoreCase));

                        // A batch without an index for this code leaves the cell empty instead of
                        // failing.
                        if (index != null)
                            columnValue = index.Value;

                        break;
                }
                // desenha a descrição da coluna
                page.Canvas.DrawText(
                    columnValue, font, null, solidBrushBlack,
                    columnOffset + 2, topOffset + (this._rowHeight / 2),
                    0, PDFTextAlign.MiddleLeft
                );
                columnOffset += (Single)this._protocolFields[i].ColumnSize;
            }
        }
        #endregion

        #endregion
    }
}
