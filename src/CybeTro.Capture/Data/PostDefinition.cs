using System.Collections.Generic;
using System.Linq;
using CybeTro.Capture.Core.Model;

namespace CybeTro.Capture.Data
{
    /// <summary>
    /// Captura pedida por outro sistema pelo link <c>cybetro://capture/post/?r=</c> (JSON em base64):
    /// a origem, a classe e os índices a preencher, e a ação a executar depois do envio. Depois do
    /// envio a mesma estrutura descreve os lotes criados.
    /// </summary>
    public class PostDefinition
    {
        public PostDefinition()
        {
            Capture = new POCapture();
            Result = new POResult();
        }

        /// <summary>
        /// Descreve o lote criado: origem, classe, tipo e índices.
        /// </summary>
        public PostDefinition(EOBatch batch)
            : this()
        {
            Capture.Key = batch.Key;
            Capture.Source = new POCaptureType { Code = batch.Source.Code, Name = batch.Source.Name };
            Capture.Class = new POCaptureType { Code = batch.Class.Code, Name = batch.Class.Name };
            Capture.Types.Add(new POCaptureType { Code = batch.Type.Code, Name = batch.Type.Name });
            Capture.Indexes = batch.Indexes.Select(i => new POCaptureIndex { Code = i.Code, Value = i.Value }).ToList();
        }

        public POCapture Capture { get; set; }

        public POResult Result { get; set; }
    }

    public class POCapture
    {
        public POCapture()
        {
            Types = new List<POCaptureType>();
            Indexes = new List<POCaptureIndex>();
        }

        public string Key { get; set; }
        public POCaptureType Source { get; set; }
        public POCaptureType Class { get; set; }
        public List<POCaptureType> Types { get; set; }
        public List<POCaptureIndex> Indexes { get; set; }
    }

    public class POCaptureType
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }

    public class POCaptureIndex
    {
        public string Code { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// Ação depois do envio: gravar o resultado num arquivo, executar um programa ou chamar um
    /// endereço; e como fica a janela da captura.
    /// </summary>
    public class POResult
    {
        public enum CommandType
        {
            None,
            File,
            Program,
            Url
        }

        public enum ResultWindowState
        {
            Normal,
            Hidden,
            Minimized
        }

        public CommandType Type { get; set; }
        public string Command { get; set; }
        public ResultWindowState WindowState { get; set; }
    }
}
