using System;
using CybeTro.Capture.Views.Capture;

namespace CybeTro.Capture.Workers
{
    internal class BatchManagerWorkerInputParams : IWorkerInputParams
    {
        public BatchManagerWorkerInputParams(CapturePageData captureData)
        {
            CaptureData = captureData;
        }

        /// <summary>
        /// Dados da captura a enviar.
        /// </summary>
        public CapturePageData CaptureData { get; private set; }
    }

    /// <summary>
    /// Como a página trata um progresso: só mostra o texto, ou faz uma pergunta ao usuário.
    /// </summary>
    internal enum ProgressInteration
    {
        None,
        Question
    }

    internal class BatchManagerWorkerProgress : IWorkerProgress
    {
        public BatchManagerWorkerProgress(string text)
            : this(text, ProgressInteration.None, false)
        {
        }

        /// <summary>
        /// Com <see cref="ProgressInteration.Question"/>, reportData diz se o usuário pode continuar
        /// (pergunta sim ou não) ou só é avisado; a resposta volta em <see cref="Cancel"/>.
        /// </summary>
        public BatchManagerWorkerProgress(string outputMessage, ProgressInteration interaction, bool reportData)
        {
            Text = outputMessage;
            Interaction = interaction;
            ReportData = reportData;
        }

        public string Text { get; private set; }
        public int Progress { get; private set; }
        public ProgressInteration Interaction { get; private set; }
        public bool ReportData { get; private set; }
        public bool Cancel { get; set; }
    }

    internal class BatchManagerWorkerException : Exception
    {
        public BatchManagerWorkerException()
        {
        }

        public BatchManagerWorkerException(string message) : base(message)
        {
        }

        public BatchManagerWorkerException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
