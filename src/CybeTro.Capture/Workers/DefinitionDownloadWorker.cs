/*
 * Builds one Definition from a series of RMWSCapture web service calls and returns it wrapped in a
 * DefinitionDownloadWorkerResult. The calls run in a fixed order: list boxes and their required
 * items, linked list boxes and their relations, sources, classes with their indexes, types,
 * source-class-type combinations, a merge of delivery protocol classes from a local XML file, then
 * modules and settings. The order matters because later steps look up what earlier steps stored:
 * required items need the list boxes, and combinations and delivery protocols are kept only for
 * classes already loaded. A non-empty ErrorMessage in a response becomes a
 * DefinitionDownloadWorkerException, except in the module and settings steps, where every failure
 * is swallowed. Interruption is checked between steps and makes the method return null instead of
 * a partial result.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using CybeTro.Capture.Core.Async.Worker;
using CybeTro.Capture.Core.Globalization;
using CybeTro.Capture.Core.Log;
using CybeTro.Capture.Core.Model;
using CybeTro.Capture.Core.Serialization;
using CybeTro.Capture.Data;
using CybeTro.Capture.Services.Client;
using CybeTro.Capture.Core;

namespace CybeTro.Capture.Workers
{
    /// <summary>
    /// Runs the whole download inside DoWork on the given input parameters; the instance holds no
    /// state of its own.
    /// </summary>
    internal sealed class DefinitionDownloadWorker : WorkerBase<DefinitionDownloadWorkerInputParams, string, DefinitionDownloadWorkerResult>
    {
        #region Constructors

        public DefinitionDownloadWorker(DefinitionDownloadWorkerInputParams inputParams)
            : base(inputParams)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reports progress through WorkerProgressSignal before each step and checks
        /// InterruptionRequested after most steps. Any exception other than
        /// DefinitionDownloadWorkerException is wrapped in one with a generic localized message.
        /// </summary>
        protected override DefinitionDownloadWorkerResult DoWork(DefinitionDownloadWorkerInputParams inputParams)
        {
            // Counts combination entries so that the interruption check in that loop runs once per
            // 100 entries instead of on every entry.
            var count = 0;

            var definition = new Definition();
            CybeTro.Capture.Services.Client.RMWSSourceClassTypeDefinition rmwsSourceClassTypeDefinition;

            try
            {
                // Preenche as listas locais do Capture com os dados obtidos na api RMWSCapture
                Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("DefinitionDownloadWorker = {0}", Thread.CurrentThread.CurrentUICulture.ToString()));

                // Process WebService Operation
                WorkerProgressSignal(Strings.GetString("Iniciando download de definições"));
                // The client is disposed when this block ends, including on the early null returns
                // and on any exception.
                using (var rmwsCapture = new CybeTro.Capture.Services.Client.RMWSCapture())
                {
                    // The endpoint comes from the input parameters and must be set before the
                    // first call.
                    rmwsCapture.Url = inputParams.Url;

                    WorkerProgressSignal(string.Format(Strings.GetString("Fazendo download das definições de <b>{0}</b>..."), Strings.GetString("Listas")));
                    {
                        // Every call passes the user name and the password, which is converted
                        // from its secure form again for each request.
                        var rmwsListBoxDefinition = rmwsCapture.GetListBoxDefinition(inputParams.UserName,
                            inputParams.UserPassword.ConvertToUnsecureString(), 0);
                        {
                            // In each response block, len first holds the error message length,
                            // and is then reused as the loop index over the returned array.
                            var len = rmwsListBoxDefinition.ErrorMessage.Length;
                            if (len.Equals(0))
                            {
                                var listBoxes = rmwsListBoxDefinition.ListBoxes;
                                for (len = 0; len < listBoxes.Length; len++)
                                {
                                    var listBox = listBoxes[len];
                                    // Each list box is copied with its items, which keep the order
                                    // value the server sent.
                                    var listBoxDefinition = new EOListBox(listBox.ListBoxID, listBox.ListBoxName);
                                    foreach (var listBoxItem in listBox.ListBoxItems)
                                        listBoxDefinition.Items.Add(new EOListBoxItem(listBoxItem.ItemText, listBoxItem.ItemOrder));
                                    definition.ListBoxes.Add(listBoxDefinition);
                                }
                            }
                            else
                            {
                                throw new DefinitionDownloadWorkerException(rmwsListBoxDefinition.ErrorMessage);
                            }

                            try
                            {
                                // This call runs only after every list box is in
                                // definition.ListBoxes, because each required entry is attached by
                                // looking up its list box id there.
                                var rmIndexListBoxRequiredDefinition = rmwsCapture.GetListBoxRequiredDefinition(
                                    inputParams.UserName,
                                    inputParams.UserPassword.ConvertToUnsecureString());
                                {
                                    var len2 = rmIndexListBoxRequiredDefinition.ErrorMessage.Length;
                                    if (len2.Equals(0))
                                    {
                                        var indiceListBoxes = rmIndexListBoxRequiredDefinition.ListBoxes;
                                        for (len2 = 0; len2 < indiceListBoxes.Length; len2++)
                                        {
                                            var indexListBox = indiceListBoxes[len2];
                                            // A required entry whose ListBoxID matches no
                                            // downloaded list box is dropped. When several list
                                            // boxes share an id, only the first one gets the
                                            // entry.
                                            var listBoxDefinition = definition.ListBoxes.FirstOrDefault(a => a.Id == indexListBox.ListBoxID);
                                            if (listBoxDefinition != null)
                                            {
                                                // ItemsRequired is created only when the first
                                                // required entry for that list box arrives, so list
                                                // boxes without entries keep whatever value they
                                                // were constructed with.
                                                if (listBoxDefinition.ItemsRequired == null)
                                                {
                                                    listBoxDefinition.ItemsRequired = new EOListBoxItemRequiredList();
                                                }

                                                listBoxDefinition.ItemsRequired.Add(new EOListBoxItemRequired(indexListBox.Order, indexListBox.ClassID));

                                            }
                                        }
                                    }
                                    else
                                    {
                                        throw new DefinitionDownloadWorkerException(rmIndexListBoxRequiredDefinition.ErrorMessage);

                                    }
                                }
                            }
                            catch (Exception e)
                            {

                                // Any exception raised in this step, including the
                                // DefinitionDownloadWorkerException thrown above for a server
                                // error, is ignored when its message contains
                                // "GetListBoxRequiredDefinition". The download then continues
                                // without required items. Any other exception is rethrown and ends
                                // the download.
                                if (!e.Message.Contains("GetListBoxRequiredDefinition"))
                                {
                                    throw e;
                                }

                            }
                        }
                    }

                    {
                        var rmwsLinkedListBoxDefinition = rmwsCapture.GetLinkedListBoxDefinition(inputParams.UserName, inputParams.UserPassword.ConvertToUnsecureString(), 0);
                        {
                            var len = rmwsLinkedListBoxDefinition.ErrorMessage.Length;
                            if (len.Equals(0))
                            {
                                var linkedListBoxes = rmwsLinkedListBoxDefinition.LinkedListBoxes;
                                for (len = 0; len < linkedListBoxes.Length; len++)
                                {
                                    var linkedListBox = linkedListBoxes[len];
                                    // Linked list boxes keep the hierarchy value from the server.
                                    // Each item is built with the id of its owning linked list
                                    // box.
                                    var eoLinkedListBox = new EOLinkedListBox(linkedListBox.LinkedListBoxID, linkedListBox.LinkedListBoxName, linkedListBox.LinkedListBoxHierarchy);
                                    foreach (var linkedListBoxItem in linkedListBox.LinkedListBoxItems)
                                        eoLinkedListBox.Items.Add(new EOLinkedListBoxItem(linkedListBoxItem.ItemID, eoLinkedListBox.Id, linkedListBoxItem.ItemText, linkedListBoxItem.ItemOrder));
                                    definition.LinkedListBoxes.Add(eoLinkedListBox);
                                }
                            }
                            else
                            {
                                throw new DefinitionDownloadWorkerException(rmwsLinkedListBoxDefinition.ErrorMessage);
                            }
                        }
                        {
                            var rmwsLinkedListBoxRelationDefinition = rmwsCapture.GetLinkedListBoxRelationDefinition(inputParams.UserName, inputParams.UserPassword.ConvertToUnsecureString(), 0);
                            {
                                var len2 = rmwsLinkedListBoxRelationDefinition.ErrorMessage.Length;
                                if (len2.Equals(0))
                                {
                                    var linkedListBoxRelations = rmwsLinkedListBoxRelationDefinition.LinkedListBoxesRelation;
                                    for (len2 = 0; len2 < linkedListBoxRelations.Length; len2++)
                                    {
                                        var linkedListBoxRelation = linkedListBoxRelations[len2];
                                        // Each relation stores parent and child box ids together
                                        // with parent and child item ids. These are copied as
                                        // given and not checked against the linked list boxes
                                        // loaded above.
                                        var eoLinkedListBoxRelation = new EOLinkedListBoxRelation(linkedListBoxRelation.ParentLinkedListBoxID, linkedListBoxRelation.ChildLinkedListBoxID, linkedListBoxRelation.ParentLinkedListBoxItemID, linkedListBoxRelation.ChildLinkedListBoxItemID);
                                        definition.LinkedListBoxesRelations.Add(eoLinkedListBoxRelation);
                                    }
                                }
                                else
                                {
                                    throw new DefinitionDownloadWorkerException(rmwsLinkedListBoxRelationDefinition.ErrorMessage);
                                }
                            }

                        }
                    }

                    // On interruption the method returns null, and the definition filled so far is
                    // discarded.
                    if (InterruptionRequested) return null;

                    // Download das fontes
                    WorkerProgressSignal(string.Format(Strings.GetString("Fazendo download das definições de <b>{0}</b>..."), Strings.GetString("Origens")));
                    {
                        var rmwsSourceDefinition = rmwsCapture.GetSourceDefinition(inputParams.UserName, inputParams.UserPassword.ConvertToUnsecureString(), string.Empty);

                        var len = rmwsSourceDefinition.ErrorMessage.Length;
                        if (len.Equals(0))
                        {
                            var sources = rmwsSourceDefinition.Sources;
                            for (len = 0; len < sources.Length; len++)
                            {
                                var rmwsSource = sources[len];
                                // Sources are stored with id, code and name exactly as received.
                                definition.Sources.Add(new EOSource(rmwsSource.SourceID, rmwsSource.SourceCode, rmwsSource.SourceName));
                            }
                        }
                        else
                        {
                            throw new DefinitionDownloadWorkerException(rmwsSourceDefinition.ErrorMessage);
                        }

                        if (InterruptionRequested) return null;
                    }

                    // Download das classes
                    WorkerProgressSignal(string.Format(Strings.GetString("Fazendo download das definições de <b>{0}</b>..."), Strings.GetString("Classes")));
                    {
                        var rmwsClassDefinition = rmwsCapture.GetClass31Definition(inputParams.UserName, inputParams.UserPassword.ConvertToUnsecureString(), string.Empty);

                        var len = rmwsClassDefinition.ErrorMessage.Length;
                        if (len.Equals(0))
                        {
                            var classes = rmwsClassDefinition.Classes;
                            for (len = 0; len < classes.Length; len++)
                            {
                                var rmwsClass = classes[len];

                                // Only classes flagged IsCapture are kept. The others are skipped
                                // completely, and later steps that look up classes will not find
                                // them.
                                if (rmwsClass.IsCapture)
                                {
                                    // An empty string falls back to a default name, "Color", "JPG"
                                    // or "Auto". Parsing ignores case. A name that is not a member
                                    // of the enum makes Enum.Parse throw, and the whole download
                                    // fails with the generic message.
                                    EODeviceSupportedPixelTypes scantype = (EODeviceSupportedPixelTypes)Enum.Parse(typeof(EODeviceSupportedPixelTypes), rmwsClass.DocumentPixelType == "" ? "Color" : rmwsClass.DocumentPixelType, true);
                                    // Like the pixel type above, an empty document type becomes
                                    // "JPG" and an empty document source becomes "Auto".
                                    EODeviceSupportedFileTypes filetype = (EODeviceSupportedFileTypes)Enum.Parse(typeof(EODeviceSupportedFileTypes), rmwsClass.DocumentType == "" ? "JPG" : rmwsClass.DocumentType, true);
                                    EODeviceSupportedSourceTypes sourcetype = (EODeviceSupportedSourceTypes)Enum.Parse(typeof(EODeviceSupportedSourceTypes), rmwsClass.DocumentSource == "" ? "Auto" : rmwsClass.DocumentSource, true);

                                    var classDefinition = new EOClass(rmwsClass.ClassID, rmwsClass.ClassCode, rmwsClass.ClassName,
                                        rmwsClass.HasImageCapture, rmwsClass.RequiresPhoto, rmwsClass.HasDeliveryProtocol, rmwsClass.SourceIndexCode,
                                        rmwsClass.TypeIndexCode, rmwsClass.DocumentResolution, rmwsClass.DocumentImageResolution, rmwsClass.DocumentQuality, rmwsClass.DocumentImageQuality, rmwsClass.BarcodePDFResolution,
                                        scantype, filetype, sourcetype, rmwsClass.BatchScan);

                                    foreach (var rmwsIndex in rmwsClass.Indices)
                                    {
                                        // Each index starts from the server fields. Its Mode flags
                                        // are then added below from the class's source and type
                                        // index codes and from substrings of its FormatMask.
                                        var index = new EOIndex(rmwsIndex.IndexID, rmwsIndex.IndexCode, rmwsIndex.IndexName, rmwsIndex.IndexDataType, rmwsIndex.IndexFormatMask, rmwsIndex.IndexOrder, rmwsIndex.IndexSize, rmwsIndex.IsHidden, rmwsIndex.IsRequired, rmwsIndex.IsSticky, rmwsIndex.ListBoxID, rmwsIndex.LinkedListBoxID, rmwsIndex.isEditableCapture);
                                        // An index is marked SourceCode when its code equals the
                                        // class's SourceIndexCode or its mask contains
                                        // "SOURCECODE". TypeCode works the same way with
                                        // TypeIndexCode and "TYPECODE".
                                        if (index.Code.Equals(rmwsClass.SourceIndexCode) || index.FormatMask.Contains("SOURCECODE")) index.Mode |= EOIndexMode.SourceCode;
                                        if (index.Code.Equals(rmwsClass.TypeIndexCode) || index.FormatMask.Contains("TYPECODE")) index.Mode |= EOIndexMode.TypeCode;
                                        // The remaining flags depend only on mask substrings and
                                        // can combine. For example, a mask of "BARCODE;UNIQUEKEY"
                                        // sets both Barcode and UniqueKey. Because this is a
                                        // substring test, a mask containing "TYPECODE" also
                                        // contains "CODE" but not "SOURCECODE", so only the
                                        // intended flag is set.
                                        if (index.FormatMask.Contains("TYPELISTBOX") || index.FormatMask.Contains("SHWFLD")) index.Mode |= EOIndexMode.TypeListBox;
                                        if (index.FormatMask.Contains("LOCATIONCODE")) index.Mode |= EOIndexMode.LocationCode;
                                        if (index.FormatMask.Contains("BARCODE")) index.Mode |= EOIndexMode.Barcode;
                                        if (index.FormatMask.Contains("UNIQUEKEY")) index.Mode |= EOIndexMode.UniqueKey;
                                        if (index.FormatMask.Contains("MONEY")) index.Mode |= EOIndexMode.Money;

                                        classDefinition.Indexes.Add(index);
                                    }


                                    // Walks the indexes from last to first. The first index found
                                    // that has TypeCode or TypeListBox and a DataType other than
                                    // "LL" gets Ignore, and the walk stops there. Matching "LL"
                                    // indexes are passed over without stopping. For example, with
                                    // A(TypeCode, "LL"), B(TypeListBox, "S"), C(TypeCode, "LL"), C
                                    // is skipped, B gets Ignore, and A is never reached.
                                    foreach (var index in classDefinition.Indexes.Reverse())
                                    {
                                        if ((index.Mode & EOIndexMode.TypeCode) == EOIndexMode.TypeCode
                                            || (index.Mode & EOIndexMode.TypeListBox) == EOIndexMode.TypeListBox)
                                        {
                                            if (!index.DataType.Equals("LL"))
                                            {
                                                index.Mode |= EOIndexMode.Ignore;
                                                break;
                                            }

                                        }

                                    }

                                    // The class is added only after all its indexes and flags are
                                    // set, because later steps look up its indexes.
                                    definition.Classes.Add(classDefinition);

                                }

                            }
                        }
                        else
                        {
                            throw new DefinitionDownloadWorkerException(rmwsClassDefinition.ErrorMessage);
                        }


                        if (InterruptionRequested) return null;
                    }

                    // Download dos tipos
                    WorkerProgressSignal(string.Format(Strings.GetString("Fazendo download das definições de <b>{0}</b>..."), Strings.GetString("Tipos")));
                    {
                        var rmwsTypeDefinition = rmwsCapture.GetTypeDefinition(inputParams.UserName, inputParams.UserPassword.ConvertToUnsecureString(), string.Empty);

                        var len = rmwsTypeDefinition.ErrorMessage.Length;
                        if (len.Equals(0))
                        {
                            var types = rmwsTypeDefinition.Types;
                            for (len = 0; len < types.Length; len++)
                            {
                                var rmwsType = types[len];
                                // Types are stored with id, code and name exactly as received.
                                definition.Types.Add(new EOType(rmwsType.TypeID, rmwsType.TypeCode, rmwsType.TypeName));
                            }
                        }
                        else
                        {
                            throw new DefinitionDownloadWorkerException(rmwsTypeDefinition.ErrorMessage);
                        }

                        if (InterruptionRequested) return null;
                    }

                    // Download das combinações de fontes, tipos e classes
                    WorkerProgressSignal(string.Format(Strings.GetString("Fazendo download das definições de <b>{0}</b>..."), Strings.GetString("Combinações")));
                    // Resets the counter so that the first interruption check in the loop happens
                    // after exactly 100 entries.
                    count = 0;
                    rmwsSourceClassTypeDefinition = rmwsCapture.GetSourceClassTypeDefinition(inputParams.UserName, inputParams.UserPassword.ConvertToUnsecureString());
                    {
                        var len = rmwsSourceClassTypeDefinition.ErrorMessage.Length;
                        if (len.Equals(0))
                        {
                            var sourceClassTypes = rmwsSourceClassTypeDefinition.SourceClassType;
                            for (len = 0; len < sourceClassTypes.Length; len++)
                            {
                                var sct = sourceClassTypes[len];

                                // A combination is kept only when its ClassID matches a downloaded
                                // capture class. If two stored classes share that id,
                                // SingleOrDefault throws, and the download fails with the generic
                                // message.
                                if (definition.Classes.Where(o => o.Id == sct.ClassID).SingleOrDefault() != null)
                                    definition.SourceClassType.Add(new EOSourceClassType(sct.SourceID, sct.ClassID, sct.TypeID));

                                // Interruption is checked at entries 100, 200 and so on, and once
                                // more after the loop. A list of 250 entries is therefore checked
                                // after entry 100, after entry 200, and at the end.
                                if (++count != 100) continue;
                                count = 0;
                                if (InterruptionRequested) return null;
                            }
                        }
                        else
                        {
                            throw new DefinitionDownloadWorkerException(rmwsSourceClassTypeDefinition.ErrorMessage);
                        }

                        if (InterruptionRequested) return null;
                    }

                    // Download dos protocolos de entrega
                    WorkerProgressSignal(string.Format(Strings.GetString("Fazendo download das definições de <b>{0}</b>..."), Strings.GetString("Protocolos de Entrega")));
                    count = 0;

                    #region PROTOCOLOS

                    // Builds the file name prefix from the selected instance name plus an
                    // underscore. An instance named "Main" gives
                    // "Main_SettingsDeliveryProtocol.xml", and an empty name gives
                    // "SettingsDeliveryProtocol.xml".
                    string instancePrefix = Instances.InstancesLoad.InstanceSelected.InstanceName;
                    if (instancePrefix != "")
                    {
                        instancePrefix += "_";
                    }

                    var deliveryProtocolFilePath = Path.Combine(inputParams.SettingsFolder, string.Format("{0}SettingsDeliveryProtocol.xml", instancePrefix));

                    // When the file does not exist yet, a default-constructed object is saved
                    // first, so the load below always has a file to read.
                    if (!File.Exists(deliveryProtocolFilePath)) {
                        new XmlFileSerializer().Save(deliveryProtocolFilePath, new DefinitionDownloadDeliveryProtocolTemp());
                    }
                    
                    if (File.Exists(deliveryProtocolFilePath))
                    {
                        DefinitionDownloadDeliveryProtocolTemp deliveryProtocolClasses = new XmlFileSerializer().Load<DefinitionDownloadDeliveryProtocolTemp>(deliveryProtocolFilePath);
                        if (deliveryProtocolClasses != null)
                        {
                            foreach (var item in deliveryProtocolClasses.Classes)
                            {

                                // Classes in the file are matched to downloaded classes by code,
                                // ignoring case. Entries with no match are dropped. Duplicate
                                // codes among the downloaded classes make SingleOrDefault throw,
                                // which ends the whole download with the generic message.
                                var eOClass = definition.Classes.Where(p => p.Code.Equals(item.Code, StringComparison.InvariantCultureIgnoreCase)).SingleOrDefault();

                                if (eOClass != null)
                                {
                                    foreach (var itemidx in item.Items)
                                    {
                                        var eOIndex = eOClass.Indexes.Where(p => p.Code.Equals(itemidx.Code, StringComparison.InvariantCultureIgnoreCase)).SingleOrDefault();
                                        // Each item gets the name of the class index with the same
                                        // code, ignoring case. When there is no such index, the
                                        // item's code is used as its name. The items read from the
                                        // file are changed in place and then added to the
                                        // definition.
                                        itemidx.Name = (eOIndex == null) ? itemidx.Code : eOIndex.Name;
                                    }

                                    definition.DeliveryProtocolClasses.Add(item);

                                }
                            }
                        }
                    }

                    #endregion

                    if (InterruptionRequested) return null;

                    WorkerProgressSignal(string.Format(Strings.GetString("Fazendo download das definições de <b>{0}</b>..."), Strings.GetString("Módulos")));
                    // Every failure in this step is swallowed, including a server error message.
                    // In that case the download goes on, and Modules keeps whatever entries were
                    // added before the failure.
                    try {

                        var rmwsModuleDefinition = rmwsCapture.GetModulesDefinition(inputParams.UserName, inputParams.UserPassword.ConvertToUnsecureString(), string.Empty);

                        var len = rmwsModuleDefinition.ErrorMessage.Length;
                        if (len.Equals(0))
                        {

                            var modules = rmwsModuleDefinition.Modules;
                            for (len = 0; len < modules.Length; len++)
                            {
                                var rmwsmodule = modules[len];
                                definition.Modules.Add(new EOModule(rmwsmodule.ModuleID, rmwsmodule.ModuleName, rmwsmodule.ModuleURL));
                            }
                        }
                        else
                        {
                            throw new DefinitionDownloadWorkerException(rmwsModuleDefinition.ErrorMessage);
                        }

                    }
                    catch
                    {

                    }

                    if (InterruptionRequested) return null;

                    WorkerProgressSignal(string.Format(Strings.GetString("Fazendo download das definições de <b>{0}</b>..."), Strings.GetString("Configurações")));
                    try
                    {
                        // Like the module step, any failure here is swallowed and the download
                        // still succeeds.
                        var rmwsSettings = rmwsCapture.GetSettings(inputParams.UserName, inputParams.UserPassword.ConvertToUnsecureString());

                        var len = rmwsSettings.ErrorMessage.Length;
                        if (len.Equals(0))
                        {
                            // The values are written into the shared Settings.Instance field by
                            // field. If something throws partway through, for example Enum.Parse
                            // on an unknown DocumentSizeAlertMode, the fields already assigned
                            // stay changed in memory, but Save is never reached.
                            Settings settings = Settings.Instance;
                            settings.ClientURL                                  = rmwsSettings.ClientURL;
                            settings.ClientUpdateAddress                        = rmwsSettings.ClientUpdateAddress;
                            settings.ClientUpdateRepositoryAddress              = rmwsSettings.ClientUpdateRepositoryAddress;
                            settings.OnlineNewsTipsAddress                      = rmwsSettings.OnlineNewsTipsAddress;
                            settings.OnlineChatSAC                              = rmwsSettings.OnlineChatSAC;
                            settings.SSOEnabled                                 = rmwsSettings.SSOEnabled;
                            settings.SSOURL                                     = rmwsSettings.SSOURL;
                            settings.PlatformAuthURL                            = rmwsSettings.PlatformAuthURL;
                            settings.PlatformAuthAud                            = rmwsSettings.PlatformAuthAud;
                            settings.PlatformAuthISS                            = rmwsSettings.PlatformAuthISS;
                            settings.PlatformAuthSub                            = rmwsSettings.PlatformAuthSub;
                            settings.PlatformAuthTenantID                       = rmwsSettings.PlatformAuthTenantID;
                            settings.Upload.UploadInterval                      = rmwsSettings.UploadInterval;
                            settings.Upload.BatchCreationTimeout                = rmwsSettings.BatchCreationTimeout;
                            settings.Upload.PieceFactor                         = rmwsSettings.PieceFactor;
                            settings.Upload.PieceDelta                          = rmwsSettings.PieceDelta;
                            settings.Upload.MaxLocalCount                       = rmwsSettings.MaxLocalCount;
                            settings.Upload.MaxErrorCount                       = rmwsSettings.MaxErrorCount;
                            settings.Upload.AlertErrorThreshold                 = rmwsSettings.AlertErrorThreshold;
                            settings.Upload.DocumentSizeAlertMode               = (Settings.UploadSettings.SizeAlertMode)Enum.Parse(typeof(Settings.UploadSettings.SizeAlertMode), rmwsSettings.DocumentSizeAlertMode, true);
                            settings.Upload.DocumentSizeAlertThreshold          = rmwsSettings.DocumentSizeAlertThreshold;
                            settings.Upload.PostProcessExternalImages           = rmwsSettings.PostProcessExternalImages;
                            settings.Rules.AllowMultipleLocations               = rmwsSettings.AllowMultipleLocations;
                            settings.Rules.AllowCustomPostDefinitions           = rmwsSettings.AllowCustomPostDefinitions;
                            settings.Rules.AllowReportButton                    = rmwsSettings.AllowReportButton;
                            settings.Rules.AllowPortalButton                    = rmwsSettings.AllowPortalButton;
                            settings.Rules.AllowBiometryButton                  = rmwsSettings.AllowBiometryButton;
                            settings.Rules.AllowHelpButton                      = rmwsSettings.AllowHelpButton;
                            settings.Rules.AllowChatButton                      = rmwsSettings.AllowChatButton;
                            settings.Rules.AllowOptionButton                    = rmwsSettings.AllowOptionButton;
                            settings.Rules.AllowAttachments                     = rmwsSettings.AllowAttachments;
                            settings.Rules.AllowColorScan                       = rmwsSettings.AllowColorScan;
                            settings.Rules.AllowBWScan                          = rmwsSettings.AllowBWScan;
                            settings.Rules.AllowGrayScan                        = rmwsSettings.AllowGrayScan;
                            settings.Rules.AllowWebCam                          = rmwsSettings.AllowWebCam;
                            settings.Rules.AllowFingerprint                     = rmwsSettings.AllowFingerprint;
                            settings.Rules.AllowStickyBetweenClasses            = rmwsSettings.AllowStickyBetweenClasses;
                            settings.FraudModule.ClientURL                      = rmwsSettings.BioClientURL;
                            settings.FraudModule.ApiKey                         = rmwsSettings.BioApiKey;
                            settings.FraudModule.XLogin                         = rmwsSettings.BioXLogin;
                            settings.FraudModule.XPassword                      = rmwsSettings.BioXPassword;
                            settings.FraudModule.TokenTimeToExpire              = rmwsSettings.TokenTimeToExpire;
                            settings.FraudModule.APIVersion                     = rmwsSettings.BioAPIVersion;
                            settings.FraudModule.BioPrivateKey                  = rmwsSettings.BioV3Certificate;
                            // Replaces the permitted extensions with a new object built from the
                            // server's AllowedExtensions value.
                            settings.ExtensionsPermitted                        = new Settings.FileFormatExtensionSettings(rmwsSettings.AllowedExtensions);
                            // Saves the updated settings under the selected instance name, the
                            // same name that prefixes the delivery protocol file.
                            settings.Save(Instances.InstancesLoad.InstanceSelected.InstanceName);

                        }
                        else
                        {
                            throw new DefinitionDownloadWorkerException(rmwsSettings.ErrorMessage);
                        }
                    }
                    catch
                    {
                    }

                    if (InterruptionRequested) return null;

                }

                // Reached only when no interruption was seen. The result carries every collection
                // filled above.
                return new DefinitionDownloadWorkerResult(definition);
            }
            catch (DefinitionDownloadWorkerException)
            {
                // Rethrows exceptions that are already DefinitionDownloadWorkerException
                // unchanged, so the server's own error message reaches the caller.
                throw;
            }
            catch (Exception ex)
            {
                // Any other exception, such as a network failure or an Enum.Parse error, is
                // replaced by the generic localized message, with the original kept as the inner
                // exception.
                throw new DefinitionDownloadWorkerException(Strings.GetString("Download das definições do usuário falhou"), ex);
            }
        }

        #endregion
    }

}
