/*
 * Checks a capture, turns it into batches, packages each batch and can then run one post-capture
 * action. DoWork checks the source, class, classification and required types in that order, calls
 * CheckFile on every file and, when size alerts are on, asks the parent through a Question
 * progress signal. It then fills a queue of batch and file-list pairs for each type, splitting
 * files by extension, and empties the queue through BatchPackage.Create while building a
 * PostDefinition. RunCommandResult receives that definition once at the end. Rule breaks surface
 * as BatchManagerWorkerException, while a false result means the size alert stopped the upload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using CybeTro.Capture.Core.Model;
using CybeTro.Capture.Core.Globalization;
using CybeTro.Capture.Core.Async.Worker;
using CybeTro.Capture.Core.Validation;
using CybeTro.Capture.Core.Log;
using CybeTro.Capture.Data;
using CybeTro.Capture.Views.Capture;
using O2S.Components.PDF4NET;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Drawing.Imaging;
using Control = System.Windows.Forms.Control;
using System.Net;
using Newtonsoft.Json;

namespace CybeTro.Capture.Workers
{
    /// <summary>
    /// Runs through WorkerBase with BatchManagerWorkerInputParams as input and reports
    /// BatchManagerWorkerProgress messages. The Boolean result is true once the queue has been
    /// fully packaged, even when it held no batches.
    /// </summary>
    internal sealed class BatchManagerWorker
        : WorkerBase<BatchManagerWorkerInputParams, BatchManagerWorkerProgress, Boolean>
    {
        public BatchManagerWorker(BatchManagerWorkerInputParams input)
            : base(input)
        {
        }

        /// <summary>
        /// Returns false only when the oversize alert stops the run; every other stop is an
        /// exception. The checks run in a fixed order, so the first rule that fails decides which
        /// message the user sees.
        /// </summary>
        protected override Boolean DoWork(BatchManagerWorkerInputParams inputParams)
        {
            try
            {
                // The status is signalled before any check, so the parent has a message to show
                // while the checks and file reads run.
                base.WorkerProgressSignal(new BatchManagerWorkerProgress(Strings.GetString("Verificando dados da captura...")));
                CapturePageData data = inputParams.CaptureData;
                // This profile supplies the user name, the location code used by index filling and
                // the batch keys from GetNextKeyIdentity.
                UserProfile user = UserProfiles.GetUserProfile(UserProfiles.Instance.LastLoggedUser);
                Settings.UploadSettings uploadSettings = Settings.Instance.Upload; // upload settings

                if (data.SelectedSource == null)
                {
                    // Source and class are checked first because every later step reads them
                    // without null checks.
                    throw new BatchManagerWorkerException(Strings.GetString("Origem inválida."));
                }

                if (data.SelectedClass == null)
                {
                    throw new BatchManagerWorkerException(Strings.GetString("Classe inválida."));
                }

                // verify files out of classification
                if (data.Files.Where(p => p.Folder == null).Any())
                {
                    // A single file without a folder stops the run, which lets the loops below
                    // call Folder.Equals safely.
                    throw new BatchManagerWorkerException(Strings.GetString("É preciso classificar todas as imagens e arquivos."));
                }

                // verify mandatory types
                foreach (EOType type in data.Types.Where(t => t.Required == true && t.Mode == EOTypeMode.Manual))
                {
                    // Runs only after every file has a folder, so Folder is never null here.
                    if (!data.Files.Where(p => p.Folder.Equals(type)).Any())
                    {
                        // Only required types in Manual mode are checked, so a required type in
                        // any other mode may be left with no files.
                        throw new BatchManagerWorkerException(Strings.GetString("Tipos obrigatórios precisam conter imagens/arquivos."));
                    }
                }

                // check for images selected
                Boolean hasSource = data.Files.Where(p => p.Folder != null && p.Folder != EOType.Empty).Any();

                // hasSource ignores files filed under EOType.Empty. For example, a class with
                // HasImage true whose files all sit in Empty fails here.
                if (data.SelectedClass.HasImage && !hasSource)
                {
                    throw new BatchManagerWorkerException(Strings.GetString("Classe selecionada precisa conter imagens/arquivos."));
                }

                // The reverse rule: a class without images must have no file in a real type,
                // though files in Empty are allowed.
                if (!data.SelectedClass.HasImage && hasSource)
                {
                    throw new BatchManagerWorkerException(Strings.GetString("Classe não pode conter imagens/arquivos."));
                }

                // file verification
                data.Files.ToList().ForEach(f =>
                {
                    // Every file is checked before any batch is built, so one unreadable file
                    // stops the capture before any package is created.
                    CheckFile(f);
                });

                // Upload Observer
                if (uploadSettings.DocumentSizeAlertMode != Settings.UploadSettings.SizeAlertMode.Off)
                {
                    // Which files count as oversized comes from each file's own IsFileOversized
                    // flag. The two thresholds below only fill the message text.
                    List<CapturePageData.FileCaptured> oversizedFiles = data.Files
                        .Where(f => f.IsFileOversized)
                        .ToList();

                    if (oversizedFiles.Count > 0)
                    {
                        StringBuilder alertMessage = new StringBuilder();
                        string baseAlertMessage = string.Empty;

                        // Warn is the only mode that lets the user go on; any other mode except
                        // Off blocks the upload.
                        bool allowUpload = uploadSettings.DocumentSizeAlertMode == Settings.UploadSettings.SizeAlertMode.Warn;

                        if (allowUpload)
                        {
                            // The Warn text ends in a question, matching the Question interaction
                            // sent to the parent.
                            baseAlertMessage = Strings.GetString("Um ou mais arquivos ultrapassam o tamanho máximo recomendado de {0} por arquivo ou {1} por página. Deseja enviá-los mesmo assim?");
                        }
                        else
                        {
                            baseAlertMessage = Strings.GetString("Um ou mais arquivos ultrapassam o tamanho máximo recomendado de {0} por arquivo ou {1} por página.");
                        }

                        // The message starts with the formatted per-file and per-page limits,
                        // followed by a blank line and then one file per line.
                        alertMessage.AppendFormat(
                            baseAlertMessage,
                            ProgramFileUtils.FormatFileSize(uploadSettings.DocumentSizeAlertThreshold),
                            ProgramFileUtils.FormatFileSize(uploadSettings.DocumentPageSizeAlertThreshold))
                            .AppendLine().AppendLine();

                        oversizedFiles.ForEach(f =>
                        {
                            // Only the file name is listed, not its folder path.
                            alertMessage.AppendLine(Path.GetFileName(f.FileName));
                        });

                        // notify parent
                        BatchManagerWorkerProgress progress = new BatchManagerWorkerProgress(
                            outputMessage: alertMessage.ToString().TrimEnd(Environment.NewLine.ToCharArray()),
                            interaction: ProgressInteration.Question,
                            reportData: allowUpload);

                        // The parent answers through progress.Cancel during this call, so the flag must
                        // be read after the signal returns.
                        base.WorkerProgressSignal(progress);

                       
                        // In Block mode the upload stops even without cancellation; only Warn lets
                        // the user continue.
                        if (!allowUpload || progress.Cancel)
                        {
                            // Returning false here ends the run with no batch built and without
                            // raising an error.
                            return false;
                        }
                    }
                }

                // The second progress message marks the point where all validation has passed.
                base.WorkerProgressSignal(new BatchManagerWorkerProgress(Strings.GetString("Preparando lotes da captura...")));

                // Each job pairs a batch with its ordered file paths, and the queue keeps the
                // build order for packaging.
                Queue<KeyValuePair<EOBatch, IList<String>>> jobs = new Queue<KeyValuePair<EOBatch,IList<string>>>();
                // One key is computed per run from user name, station id and a millisecond
                // timestamp, so every batch built in this call shares the same value.
                string uniqueKey = UniqueKey.Encode(user.UserName + Settings.Instance.Station.Id.ToString() + DateTime.Now.ToString("yyMMddHHmmssfff"));

                // Types are visited in the order of data.Types, so batch keys and the types added
                // to the post definition follow that order.
                foreach (EOType type in data.Types)
                {
                    // there are files to add to the type
                    if (data.SelectedClass.HasImage == false || data.Files.Where(p => p.Folder.Equals(type
                    )).Any())
                    {
                        // The date and user are taken once per type, so all batches of one type
                        // share a timestamp while different types may not.
                        DateTime date = DateTime.Now;
                        string capUser = user.UserName;
                        // These source, class and type objects are created once per type and
                        // shared by every batch built for that type.
                        EOBatchSource source = new EOBatchSource(data.SelectedSource.Id, data.SelectedSource.Code, data.SelectedSource.Name);
                        EOBatchClass bclass = new EOBatchClass(data.SelectedClass.Id, data.SelectedClass.Code, data.SelectedClass.Name, data.SelectedClass.HasDeliveryProtocol);
                        EOBatchType btype = new EOBatchType(type.Id, type.Code, type.Name);
                        List<EOBatchIndex> indexes = new List<EOBatchIndex>();

                        // The index modes are tested in this order and the first match wins. For
                        // example, an index flagged with both SourceCode and LocationCode receives
                        // the source code.
                        foreach (EOIndex index in data.SelectedClass.Indexes)
                        {
                            // auto fill index data based on capture
                            if ((index.Mode & EOIndexMode.SourceCode) == EOIndexMode.SourceCode)
                            {
                                index.Value = data.SelectedSource.Code;
                            }
                            else if ((index.Mode & EOIndexMode.Ignore) == EOIndexMode.Ignore && (index.Mode & EOIndexMode.TypeCode) == EOIndexMode.TypeCode)
                            {
                                index.Value = type.Code;
                            }
                            else if ((index.Mode & EOIndexMode.Ignore) == EOIndexMode.Ignore && (index.Mode & EOIndexMode.TypeListBox) == EOIndexMode.TypeListBox)
                            {
                                index.Value = type.Name;
                            }
                            else if ((index.Mode & EOIndexMode.LocationCode) == EOIndexMode.LocationCode)
                            {
                                index.Value = user.LocationCode;
                            }
                            else if ((index.Mode & EOIndexMode.UniqueKey) == EOIndexMode.UniqueKey && index.Value.Length == 0)
                            {
                                // Only an empty value receives the key, so a value already entered
                                // for the index is kept.
                                index.Value = uniqueKey;
                            }
                            else if ((index.Mode & EOIndexMode.Money) == EOIndexMode.Money
                                && index.DataType == "NU"
                                && index.Value.Contains(','))
                            {
                                // An NU index whose value holds a comma is read as pt-BR (comma
                                // decimal) and rewritten in en-US form, e.g. "1.234,5" becomes
                                // "1234.5"; values without a comma pass through untouched.
                                index.Value = Convert.ToDecimal(index.Value, new System.Globalization.CultureInfo("pt-BR", false))
                                    .ToString("G", new System.Globalization.CultureInfo("en-US", false));
                            }

                            // The same indexes list is shared by every batch of this type, and
                            // index values are written back onto the class's EOIndex objects.
                            indexes.Add(new EOBatchIndex(index.Id, index.Code, index.Name, index.Value));
                        }

                        // Groups this type's files by extension. For a class without images this
                        // can be empty, which leads to the index-only branch.
                        var filesByExt = data.Files.Where(f => f.Folder.Equals(type))
                            .GroupBy(f => Path.GetExtension(f.FileName))
                            .Select(g => new { Extension = g.Key, Files = g });

                        // Reached only for classes without images, giving an index-only batch with
                        // an empty file list.
                        if (!filesByExt.Any())
                        {
                            // Every batch takes a fresh key from the user profile, so keys rise in
                            // queue order.
                            EOBatch lot = new EOBatch
                            {
                                Key = user.GetNextKeyIdentity().ToString(), Date = date, User = capUser, Source = source, Class = bclass, Type = btype, Indexes = indexes
                            };
                            
                            // The empty list gives BatchPackage.Create a batch with indexes and no
                            // files.
                            jobs.Enqueue(new KeyValuePair<EOBatch, IList<string>>(lot, new List<string>()));

                        }
                        else
                        {
                            foreach (var fileGroup in filesByExt)
                            {
                                // Files keep their capture order inside each batch.
                                var orderedFiles = fileGroup.Files
                                    .OrderBy(item => item.Order)
                                    .Select(fg => fg.FileName);

                                // Grouping used the raw extension, so ".JPG" and ".jpg" land in
                                // separate groups, each becoming its own batch.
                                var ext = fileGroup.Extension.ToLower().ToString();

                                // Cria 1 lote com N arquivos
                                if (ext == ".jpg" || ext == ".jpeg" || ext == ".pdf" || ext == ".tif" || ext == ".tiff")
                                {
                                    // JPEG, PDF and TIFF groups become one batch each holding all
                                    // their files. For example, three .pdf and two .jpg files in
                                    // one type give two batches.
                                    EOBatch lot = new EOBatch
                                    {
                                        Key = user.GetNextKeyIdentity().ToString()
                                        , Date = date
                                        , User = capUser
                                        , Source = source
                                        , Class = bclass
                                        , Type = btype
                                        , Indexes = indexes
                                        
                                    };

                                    // ToList fixes the ordered sequence, so the job holds a stable
                                    // list rather than a query.
                                    jobs.Enqueue(new KeyValuePair<EOBatch, IList<string>>(lot, orderedFiles.ToList()));
                                }
                                // Cria 1 lote por arquivo
                                else
                                {
                                    // Any other extension gives one batch per file. For example,
                                    // two .docx files give two batches with consecutive keys but
                                    // the same indexes.
                                    foreach (var file in orderedFiles)
                                    {
                                        // Para cada arquivo dentro do grupo FileGroup
                                        var singleFileList = new List<string> { file };

                                        // Cria lote individual deste arquivo
                                        EOBatch lotIndividual = new EOBatch
                                        {
                                            Key = user.GetNextKeyIdentity().ToString()
                                            , Date = date
                                            , User = capUser
                                            , Source = source
                                            , Class = bclass
                                            , Type = btype
                                            , Indexes = indexes
                                        };

                                        jobs.Enqueue(new KeyValuePair<EOBatch, IList<string>>(lotIndividual, singleFileList.ToList()));
                                    }
                                }
                            }
                        }
                    }
                }

                // Stays null unless a post-capture command is set and at least one package is
                // created.
                PostDefinition postDefinition = null;
                // Batches are packaged in queue order; the first package that fails ends the run,
                // leaving earlier packages already created.
                while (jobs.Count > 0)
                {
                    KeyValuePair<EOBatch, IList<string>> job = jobs.Dequeue();

                    try
                    {
                        // The package is created before the post definition is touched, so a batch
                        // whose package fails never adds its type.
                        BatchPackage.Create(job.Key, job.Value, user);
                      
                        if (data.Post != null && data.Post.Result.Type != POResult.CommandType.None)
                        {
                            // The first batch seeds the post definition; later ones only add their
                            // type, so source, class and indexes come from the first batch.
                            if (postDefinition == null)
                            {
                                // The constructor takes everything from the first batch, including
                                // its type.
                                postDefinition = new PostDefinition(job.Key);
                            }
                            else
                            {
                                // A type is added once for each later batch, so a type split into
                                // several batches appears more than once.
                                postDefinition.Capture.Types.Add(new POCaptureType() { Code = job.Key.Type.Code, Name = job.Key.Type.Name });
                            }
                        }

                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }

                // The null check skips the action when the queue was empty and no package was
                // made.
                if (data.Post != null && data.Post.Result.Type != POResult.CommandType.None && postDefinition != null)
                {
                    // The post-capture action runs once, after all packages are created, and only
                    // when at least one was made.
                    RunCommandResult(postDefinition, data.Post.Result);
                }

                // Reached only after every queued batch has been packaged and any post-capture
                // action has run.
                return true;
            }
            catch (BatchManagerWorkerException)
            {
                // Rethrown as is, so validation messages reach the caller without the generic
                // wrapper.
                throw;
            }
            catch (Exception ex)
            {
                // Any unexpected failure is wrapped so callers only see
                // BatchManagerWorkerException, with the cause as inner exception.
                throw new BatchManagerWorkerException(Strings.GetString("Ocorreram falhas na criação dos lotes."), ex);
            }
        }

        /// <summary>
        /// Rejects empty files, PDFs the library cannot open and permitted image types that
        /// System.Drawing cannot decode; other extensions are only opened for reading.
        /// </summary>
        private void CheckFile(CapturePageData.FileCaptured file)
        {
            // The template takes the file name as {0}, and every failure path in this method
            // except the locked-file case uses it.
            String errorMessage = Strings.GetString("Arquivo {0} parece estar corrompido ou não pode ser lido. Verifique o arquivo e tente novamente.");

            try
            {
                // A missing file makes Length throw FileNotFoundException, which the IOException
                // handler below turns into the unreadable-file message.
                FileInfo finfo = new FileInfo(file.FileName);

                // A zero-length file fails before the file is opened.
                if (finfo.Length == 0)
                {
                    throw new BatchManagerWorkerException(String.Format(errorMessage, finfo.Name));
                }

                // The file is opened for reading only. If another process holds it in a way that
                // blocks this open, the resulting IOException goes to the locked-file check.
                using (FileStream fs = new FileStream(file.FileName, FileMode.Open, FileAccess.Read))
                {
                    // verify PDFs
                    if (finfo.Extension.EndsWith("PDF", StringComparison.InvariantCultureIgnoreCase))
                    {
                        try
                        {
                            // Building the document from the stream is the whole check; any
                            // failure while parsing becomes the corrupt-file message.
                            PDFFixedDocument pdf = new PDFFixedDocument(fs);
                        }
                        catch
                        {
                            throw new BatchManagerWorkerException(String.Format(errorMessage, finfo.Name));
                        }
                    }
                    else if (Settings.Instance.ExtensionsPermitted.Where(p => p.Value == true && finfo.Extension.EndsWith(p.Key, StringComparison.InvariantCultureIgnoreCase)).Any())
                    {
                        try
                        {
                            // The image is decoded and disposed at once, which only proves that
                            // System.Drawing can read the file.
                            using (Image image = Image.FromStream(fs))
                            { }
                        }
                        catch
                        {
                            throw new BatchManagerWorkerException(String.Format(errorMessage, finfo.Name));
                        }
                    }
                }
            }
            catch (IOException ioex)
            {
                // A locked file gets its own message; other IO errors report the file as
                // unreadable.
                if (ProgramFileUtils.IsFileLocked(ioex))
                {
                    throw new BatchManagerWorkerException(
                            String.Format("{0}\n\n{1}",
                            Strings.GetString("Um ou mais arquivos estão sendo usados por outro programa. Feche o programa onde o arquivo está sendo usado e tente novamente."),
                            Path.GetFileName(file.FileName)));
                }
                // An IOException that is not a lock reports the file as corrupt or unreadable by
                // its name alone.
                throw new BatchManagerWorkerException(String.Format(errorMessage, Path.GetFileName(file.FileName)));
            }
            catch (BatchManagerWorkerException)
            {
                // Messages raised inside the try pass through unchanged instead of being logged
                // and rewritten.
                throw;
            }
            catch (Exception ex)
            {
                // Unexpected errors are logged as warnings with their message, then shown to the
                // user as the same corrupt-file text.
                Log.WriteWarning(Instances.InstancesLoad.InstanceSelected.InstanceName, String.Format("Validation of file {0} failed: {1}", Path.GetFileName(file.FileName), ex.Message));
                throw new BatchManagerWorkerException(String.Format(Strings.GetString("Arquivo {0} parece estar corrompido ou não pode ser lido. Verifique o arquivo e tente novamente."), Path.GetFileName(file.FileName)));
            }
        }

        /// <summary>
        /// Failures of the post-capture action are logged and never fail the capture, since the
        /// batches already exist.
        /// </summary>
        private void RunCommandResult(PostDefinition result, POResult cmd)
        {
            // Depending on Type, the command is a file path, a program to start or a URL.
            string command = cmd.Command;

            // None, or any type not listed here, does nothing.
            switch (cmd.Type)
            {
                case POResult.CommandType.File:
                    try
                    {
                        // The JSON file is overwritten each run and written through to disk; nulls
                        // and unknown members are ignored.
                        using (FileStream fs = new FileStream(command, FileMode.Create, FileAccess.Write, FileShare.None, 4132, FileOptions.WriteThrough))
                        {
                            // The JSON is written compactly on one line.
                            JsonSerializerSettings settings = new JsonSerializerSettings();
                            settings.Formatting = Formatting.None;
                            settings.NullValueHandling = NullValueHandling.Ignore;
                            settings.MissingMemberHandling = MissingMemberHandling.Ignore;

                            // new UTF8Encoding() writes no byte-order mark, so the file starts
                            // directly with the JSON.
                            using (StreamWriter sw = new StreamWriter(fs, new UTF8Encoding()))
                            {
                                // The whole PostDefinition is written in a single call.
                                sw.Write(JsonConvert.SerializeObject(result, settings));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, "Attempt to write file on result failed", ex);
                    }

                    break;
                case POResult.CommandType.Program:
                    try
                    {
                        // Start does not wait for the program to exit, so the worker finishes
                        // while the program may still run.
                        System.Diagnostics.Process.Start(command);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, "Attempt to execute program on result failed", ex);
                    }

                    break;
                case POResult.CommandType.Url:
                    try
                    {
                        // The request is a plain GET built from the command string; an invalid URL
                        // throws and is logged by the catch.
                        HttpWebRequest http = (HttpWebRequest)HttpWebRequest.Create(command);
                        // Redirects are not followed, so a redirect status counts as a failure and
                        // is logged.
                        http.AllowAutoRedirect = false;

                        // Statuses of 400 and above make GetResponse throw and land in the catch
                        // below. Other replies that are not 200, such as 204 or a redirect, are
                        // logged here without an exception.
                        using (HttpWebResponse resp = (HttpWebResponse)http.GetResponse())
                        {
                            if (resp.StatusCode != HttpStatusCode.OK)
                            {
                                Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, "Attempt to access url on result failed");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, "Attempt to access url on result failed", ex);
                    }

                    break;
            }
        }
    }
}
