/*
 * Turns a PDF, its file properties, its form fields and results of earlier rules into extraction
 * results, one or more per configured rule. TryGetDocumentData walks the rules in order and
 * branches on each rule's data source. It either adds a finished result or collects text that a
 * query or list-query evaluator turns into the result; each result is then cleaned up, verified
 * and formatted. All results go into one list that later rules read back by name for placeholders
 * and custom text, so rule order matters. PDF documents are opened lazily, shared across rules and
 * disposed at the end unless the caller supplied them.
 */
using Decryption;
using IronBarCode;
using PDFShared.Classes._Data._Editing;
using PDFShared.Classes._Options;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using Patagames.Pdf;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

namespace PDFShared.Classes._Data
{
  /// <summary>
  /// Holds no instance state; every member is static and works only on its arguments, apart from
  /// the barcode license set once in the static constructor.
  /// </summary>
  public class DataReader
  {
    /// <summary>
    /// PDF user space has 72 points per inch; page sizes and text rectangles from the PDF library
    /// are in these units.
    /// </summary>
    public const int cPDFDPI = 72;
    /// <summary>
    /// Resolution in which position rules store their selection rectangles; they are scaled to PDF
    /// points with cDPIAdjustment.
    /// </summary>
    public const int cImageDPI = 120;
    /// <summary>
    /// Factor from image pixels to PDF points: 72 / 120 = 0.6, so an image x of 100 becomes 60
    /// points.
    /// </summary>
    public const float cDPIAdjustment = (float)cPDFDPI / cImageDPI;

    /// <summary>
    /// Runs once before the first use of any member, so the barcode library is licensed before
    /// GetBarcodeTextFromSelectionRect or the barcode provider reads anything.
    /// </summary>
    static DataReader()
    {
      // The key is stored as a hex string, turned into bytes and decrypted with the product key
      // before it is handed to the barcode library.
      IronBarCode.License.LicenseKey = Cryptography.DecryptFromByteArray(Cryptography.GetBytesFromHexString(ClientData.BarCodeLicenseKey), ClientData.ProductDecryptionKey);
    }

    /// <summary>
    /// Decides whether a query rule may go on with empty input text instead of failing with the
    /// empty-text verification; any data type other than the two query types gives false.
    /// </summary>
    public static bool IsAllowEmptyInputForQuery(DataExtractionRule rule)
    {
      // Checked before the global option, so a form field that allows empty values is accepted
      // even when Options forbids empty input.
      if (rule.General.DataDetermination.Source == DataDetermination.Sources.FormFieldValue && rule.General.DataDetermination.FormsSettings.AllowEmptyValues)
      {
        return true;
      }

      // With the global option off, only the form-field case above can allow empty input.
      if (!Options.Instance.Processing.AllowEmptyInputResultForQueries)
      {
        return false;
      }

      if (rule.General.DataType.Type == DataType.Types.Query)
      {
        // A non-empty ValueDNC counts as a fallback, so empty input is accepted even when
        // AllowEmptyQueryResult is false.
        return rule.General.DataType.QueryData.AllowEmptyQueryResult || !string.IsNullOrEmpty(rule.General.DataType.QueryData.ValueDNC);
      }
      else if (rule.General.DataType.Type == DataType.Types.QueryWithList)
      {
        return rule.General.DataType.QueryListData.AllowEmptyQueryResult || !string.IsNullOrEmpty(rule.General.DataType.QueryListData.ListTextIfNoMatch);
      }

      return false;
    }

    /// <summary>
    /// Evaluates the rules of config.Rules in order and fills extractionResults, which stays partly
    /// filled on failure. Returns false with errorMsg set on a read error, cancellation or
    /// exception. Otherwise it returns true only if every result's rule name ended up processed;
    /// config.AllowFailedExtractions relaxes this to just an empty errorMsg.
    /// </summary>
    public static bool TryGetDocumentData(DataReaderConfig config, out List<DataExtractionResult> extractionResults, out string errorMsg)
    {
      extractionResults = new List<DataExtractionResult>();
      errorMsg = string.Empty;

      // Shared by all lazy GetDocument calls; a non-empty value after any load ends the whole run
      // with false.
      string dataReadErrMsg = string.Empty;

      // Names of rules whose result passed verification and formatting; it drives the
      // first-of-group skip and the final success check.
      var processedRuleNames = new HashSet<string>();

      // Opened on first need and reused by later rules; disposed in finally unless it is
      // config.PdfDocument, which stays with the caller.
      PdfDocument pdfDocument = null;
      // Document at config.GetContentPath() when that path differs from config.Path; always opened
      // here and therefore always disposed in finally.
      PdfDocument contentPdfDocument = null;

      try
      {
        // If any rule reads form fields, the forms provider must load without error before any
        // rule runs, so an unreadable form yields no partial results.
        if (!string.IsNullOrEmpty(config.Path))
        {
          if (config.Rules.Items.Any(c => c.General.DataDetermination.Source == DataDetermination.Sources.FormFieldValue))
          {
            if (PDFDataProvider.Instance.GetFormsProvider(config.Path, out string formsReadErrMsg) == null || !string.IsNullOrEmpty(formsReadErrMsg))
            {
              errorMsg = SharedGlobalStrings.FehlerBeimLesenDerFormulardaten + Environment.NewLine + formsReadErrMsg;
              return false;
            }
          }
        }

        foreach (var rule in config.Rules.Items)
        {
          // Checked before each rule, so a cancelled run stops between rules and keeps the results
          // gathered so far.
          if (config.CancellationToken.IsCancellationRequested)
          {
            errorMsg = SharedGlobalStrings.AuswertungAbgebrochen;
            return false;
          }

          // Several rules may share a name and act as alternatives. Once one has succeeded, later
          // ones with that name are skipped, and earlier failed or unverified results with that
          // name are removed, leaving the successful one.
          if (config.ReadFirstOfGroupOnly && processedRuleNames.Contains(rule.General.Name))
          {
            extractionResults.RemoveAll(c => c.Rule.General.Name == rule.General.Name && (c.Verification != Verifier.Verifications.None || !string.IsNullOrEmpty(c.ErrorMessage)));
            continue;
          }

          // Set by query and list-query rules inside the switch and evaluated after it by the
          // query evaluators.
          string textForQueryEvaluation = null;
          string innerErrorMsg = string.Empty;
          // Marks the error as coming from reading or missing inputs rather than from the data
          // itself; copied to the result's IsInfrastructureError.
          bool innerErrorMsgIndicatesInfrastructureError = false;

          switch (rule.General.DataDetermination.Source)
          {
            // Reads the value of the form field whose full name, including index, equals the
            // rule's NameInclIndex.
            case DataDetermination.Sources.FormFieldValue:

              {
                string formsFieldValue = string.Empty;
                string formFieldNameInclIndex = rule.General.DataDetermination.FormsSettings.NameInclIndex;

                // A found provider whose field is missing yields the orphan message
                // FormularfeldXIstVerwaist instead of a value.
                PDFFormsProvider formsProvider = PDFDataProvider.Instance.GetFormsProvider(config.Path, out string formsErrMsg);
                if (formsProvider != null)
                {
                  // Compared via GetFullName; the first matching field wins.
                  var formsField = formsProvider.Fields.FirstOrDefault(c => c.GetFullName() == rule.General.DataDetermination.FormsSettings.NameInclIndex);
                  if (formsField != null)
                  {
                    formsFieldValue = formsField.Value;
                  }
                  else
                  {
                    formsErrMsg = string.Format(SharedGlobalStrings.FormularfeldXIstVerwaist, formFieldNameInclIndex);
                  }
                }

                // Query rules only keep the value or error for the evaluation after the switch;
                // other data types add their result right away.
                if (rule.General.DataType.Type == DataType.Types.Query || rule.General.DataType.Type == DataType.Types.QueryWithList)
                {
                  if (!string.IsNullOrEmpty(formsErrMsg))
                  {
                    innerErrorMsg = formsErrMsg;
                  }
                  else
                  {
                    textForQueryEvaluation = formsFieldValue;
                  }
                }
                else
                {
                  if (!string.IsNullOrEmpty(formsErrMsg))
                  {
                    extractionResults.Add(new DataExtractionResult() { Rule = rule, ErrorMessage = formsErrMsg });
                  }
                  else
                  {
                    extractionResults.Add(new DataExtractionResult() { Rule = rule, Value = formsFieldValue });
                  }
                }
              }

              break;

            // Takes the value of an earlier rule named by PlacholderGroupName, so that rule must
            // come before this one in the list.
            case DataDetermination.Sources.PlaceholderValue:
              {
                string placeholderValue = string.Empty;
                string placeholderName = rule.General.DataDetermination.PlacholderGroupName;
                bool isInfrastructureError = false;

                // No result at all with that name means the placeholder refers to nothing
                // evaluated so far; this counts as an infrastructure error.
                if (!extractionResults.Any(c => c.Rule.General.Name == placeholderName))
                {
                  isInfrastructureError = true;
                  innerErrorMsg = string.Format(SharedGlobalStrings.PlatzhalterXIstVerwaist, placeholderName);
                }
                else
                {
                  // Only a result without error and with Verification None counts; the first such
                  // one in list order is used.
                  var placeholderResult = extractionResults.FirstOrDefault(c => c.Rule.General.Name == placeholderName && c.Verification == Verifier.Verifications.None && string.IsNullOrEmpty(c.ErrorMessage));
                  if (placeholderResult == null)
                  {
                    // If the referenced rule allows an empty result, its failure becomes an empty
                    // value instead of an error.
                    if (CheckIsWithinAllowFailedExtractions(config, placeholderName))
                    {
                      placeholderValue = string.Empty;
                    }
                    else
                    {
                      innerErrorMsg = string.Format(SharedGlobalStrings.PlatzhalterXLiefertKeinGültigesErgebnis, placeholderName);
                    }
                  }
                  else
                  {
                    placeholderValue = placeholderResult.Value;
                  }
                }

                if (rule.General.DataType.Type == DataType.Types.Query || rule.General.DataType.Type == DataType.Types.QueryWithList)
                {
                  if (!string.IsNullOrEmpty(innerErrorMsg))
                  {
                    innerErrorMsgIndicatesInfrastructureError = isInfrastructureError;
                  }
                  else
                  {
                    textForQueryEvaluation = placeholderValue;
                  }
                }
                else
                {
                  if (!string.IsNullOrEmpty(innerErrorMsg))
                  {
                    extractionResults.Add(new DataExtractionResult() { Rule = rule, ErrorMessage = innerErrorMsg, IsInfrastructureError = isInfrastructureError });
                  }
                  else
                  {
                    extractionResults.Add(new DataExtractionResult() { Rule = rule, Value = placeholderValue });
                  }
                }
              }

              break;

            // Query rules read every barcode of the file; other rules find one barcode by position
            // or keyword in the opened document.
            case DataDetermination.Sources.Barcode:

              if (rule.General.DataType.Type == DataType.Types.Query || rule.General.DataType.Type == DataType.Types.QueryWithList)
              {
                try
                {
                  DataDetermination dataDetermination = rule.General.DataDetermination;
                  List<PDFBarcodeData> barcodesFromPdfDocument = PDFBarcodeProvider.Instance.GetBarcodesFromPdfDocument(config.Path, dataDetermination.BarcodeFormat, dataDetermination);
                  // All barcode texts are joined with line breaks into one query input; two codes
                  // A and B give A, a line break, then B.
                  textForQueryEvaluation = string.Join(Environment.NewLine, barcodesFromPdfDocument.Select(x => x.Text));
                }
                catch (Exception ex)
                {
                  // A barcode read failure becomes this rule's error instead of ending the whole
                  // run.
                  ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                  innerErrorMsg = (ex.InnerException ?? ex).Message;
                }
              }
              else
              {
                // Uses the already opened document, then the caller's, then loads from
                // config.Path; a load error ends the run with false.
                pdfDocument = pdfDocument ?? config.PdfDocument ?? PDFDataProvider.Instance.GetDocument(config.Path, out dataReadErrMsg);
                if (pdfDocument == null || !string.IsNullOrEmpty(dataReadErrMsg))
                {
                  errorMsg = SharedGlobalStrings.FehlerBeimLesenEinerDatei + Environment.NewLine + dataReadErrMsg;
                  return false;
                }

                // Only Position and Keyword are handled for barcodes; TextOfPages appears only in
                // the document-text branch.
                switch (rule.General.DataDetermination.TextDetermination)
                {
                  case DataDetermination.TextDeterminations.Position:
                    extractionResults.Add(GetExtractionResultByPosition(config.Path, pdfDocument, rule));
                    break;
                  case DataDetermination.TextDeterminations.Keyword:
                    extractionResults.Add(GetExtractionResultByKeyword(config.Path, pdfDocument, rule));
                    break;
                }
              }
              break;

            case DataDetermination.Sources.DocumentText:

              // When this path differs from config.Path, a second document is opened and kept in
              // contentPdfDocument.
              string dataPath = config.GetContentPath();

              if (rule.General.DataType.Type == DataType.Types.Query || rule.General.DataType.Type == DataType.Types.QueryWithList)
              {
                // Query rules work on the whole document text; a read error is kept and flagged as
                // infrastructure error for the query stage.
                PDFDataProvider.Instance.TryGetDocumentText(dataPath, out string fullText, out string documentReadError);
                textForQueryEvaluation = fullText;
                innerErrorMsg = documentReadError;
                innerErrorMsgIndicatesInfrastructureError = !string.IsNullOrEmpty(innerErrorMsg);
              }
              else
              {
                PdfDocument document;
                // Reuses pdfDocument when the content path is the main path, so that file is not
                // opened twice.
                if (dataPath == config.Path)
                {
                  pdfDocument = pdfDocument ?? config.PdfDocument ?? PDFDataProvider.Instance.GetDocument(config.Path, out dataReadErrMsg);
                  document = pdfDocument;
                }
                else
                {
                  contentPdfDocument = contentPdfDocument ?? PDFDataProvider.Instance.GetDocument(dataPath, out dataReadErrMsg);
                  document = contentPdfDocument;
                }
                if (document == null || !string.IsNullOrEmpty(dataReadErrMsg))
                {
                  errorMsg = SharedGlobalStrings.FehlerBeimLesenEinerDatei + Environment.NewLine + dataReadErrMsg;
                  return false;
                }

                switch (rule.General.DataDetermination.TextDetermination)
                {
                  case DataDetermination.TextDeterminations.Position:
                    extractionResults.Add(GetExtractionResultByPosition(dataPath, document, rule));
                    break;

                  case DataDetermination.TextDeterminations.Keyword:
                    extractionResults.Add(GetExtractionResultByKeyword(dataPath, document, rule));
                    break;

                  case DataDetermination.TextDeterminations.TextOfPages:
                    extractionResults.Add(GetExtractionResultByPages(dataPath, document, rule));
                    break;
                }
              }

              break;

            case DataDetermination.Sources.PDFProperty:

              {
                // Property rules need the opened PDF; a load failure ends the run like the other
                // document loads.
                pdfDocument = pdfDocument ?? config.PdfDocument ?? PDFDataProvider.Instance.GetDocument(config.Path, out dataReadErrMsg);
                if (pdfDocument == null || !string.IsNullOrEmpty(dataReadErrMsg))
                {
                  errorMsg = SharedGlobalStrings.FehlerBeimLesenEinerDatei + Environment.NewLine + dataReadErrMsg;
                  return false;
                }

                if (rule.General.DataType.Type == DataType.Types.Query || rule.General.DataType.Type == DataType.Types.QueryWithList)
                {
                  // For queries the property value becomes the query input, and a failing read is
                  // an infrastructure error.
                  DataDetermination.TryGetPDFPropertyValue(pdfDocument, rule.General.DataDetermination.PDFProperty, out innerErrorMsg, out textForQueryEvaluation);
                  innerErrorMsgIndicatesInfrastructureError = !string.IsNullOrEmpty(innerErrorMsg);
                }
                else
                {
                  // TryGetPDFPropertyValue returns false on failure, so infrastructureError is its
                  // negation.
                  bool infrastructureError = !DataDetermination.TryGetPDFPropertyValue(pdfDocument, rule.General.DataDetermination.PDFProperty, out string infrastructureErrorMessage, out string propertyValue);
                  if (!infrastructureError)
                  {
                    extractionResults.Add(new DataExtractionResult() { Rule = rule, Value = propertyValue });
                  }
                  else
                  {
                    extractionResults.Add(new DataExtractionResult() { Rule = rule, ErrorMessage = infrastructureErrorMessage, IsInfrastructureError = true });
                  }
                }
              }
              break;

            case DataDetermination.Sources.FileProperty:

              // Reads a property of the file at config.Path; pdfDocument is not used in this
              // branch.
              if (rule.General.DataType.Type == DataType.Types.Query || rule.General.DataType.Type == DataType.Types.QueryWithList)
              {
                DataDetermination.TryGetFilePropertyValue(config.Path, rule.General.DataDetermination.FileProperty, out innerErrorMsg, out textForQueryEvaluation);
                innerErrorMsgIndicatesInfrastructureError = !string.IsNullOrEmpty(innerErrorMsg);
              }
              else
              {
                bool infrastructureError = !DataDetermination.TryGetFilePropertyValue(config.Path, rule.General.DataDetermination.FileProperty, out string infrastructureErrorMessage, out string propertyValue);
                // Non-query file properties get clean-up, date search and number search here,
                // because no position, keyword or pages helper runs for them.
                if (!infrastructureError)
                {
                  string cleanUpError = null;
                  // Clean-up runs here only when date or number search is active; CleanUpApplied
                  // then keeps the general clean-up after the switch from running the same tasks
                  // again.
                  bool appliedCleanUp = GetIsCleanUpNecessary(rule);
                  if (appliedCleanUp)
                  {
                    if (!TryCleanUp(rule, ref propertyValue, out string error))
                    {
                      cleanUpError = error;
                    }
                  }

                  if (string.IsNullOrEmpty(cleanUpError) && rule.General.DataType.GetHasActiveSearchForDates())
                  {
                    // The first date found replaces the whole value. A value at midnight is
                    // written as day.month.year only; otherwise full date and time are written in
                    // AppData.OriginalCulture.
                    if (DateRegexBuilder.Instance.TryGetFirstDateTimeFromText(propertyValue, rule, out DateTime foundDate, out string outerErrMsg))
                    {
                      propertyValue = foundDate == foundDate.Date ? foundDate.ToString("dd.MM.yyyy", AppData.OriginalCulture) : foundDate.ToString(AppData.OriginalCulture);
                    }
                    else
                    {
                      // Blank input without a date is not an error; the value just stays empty.
                      if (!string.IsNullOrWhiteSpace(propertyValue))
                      {
                        cleanUpError = SharedGlobalStrings.KeinDatumImTextGefunden;
                      }

                      propertyValue = string.Empty;
                    }
                  }

                  // Number search runs only if no earlier step failed, and TryApplySearch may
                  // rewrite propertyValue.
                  if (string.IsNullOrEmpty(cleanUpError) && !NumberFinder.TryApplySearch(rule.General.DataType, ref propertyValue, out string errMsg))
                  {
                    cleanUpError = errMsg;
                  }

                  // A clean-up, date or number error replaces the value; otherwise CleanUpApplied
                  // tells the main loop whether clean-up already ran.
                  extractionResults.Add(!string.IsNullOrEmpty(cleanUpError) ? new DataExtractionResult() { Rule = rule, ErrorMessage = cleanUpError } : new DataExtractionResult() { Rule = rule, Value = propertyValue, CleanUpApplied = appliedCleanUp });
                }
                else
                {
                  extractionResults.Add(new DataExtractionResult() { Rule = rule, ErrorMessage = infrastructureErrorMessage, IsInfrastructureError = true });
                }
              }

              break;

            case DataDetermination.Sources.CustomData:

              // Fills the rule's CustomText with values of earlier rules referenced as
              // placeholders.
              var dataToFill = new List<(string name, string value)>();
              var namesOfContainedPlaceholders = DataDetermination.GetNamesOfContainedPlaceholders(rule.General.DataDetermination.CustomText);
              foreach (var nameOfContainedPlaceholder in namesOfContainedPlaceholders)
              {
                // A missing or invalid placeholder adds an error result for this rule but does not
                // stop the text from being built below; such placeholders stay unreplaced in the
                // text.
                if (!extractionResults.Any(c => c.Rule.General.Name == nameOfContainedPlaceholder))
                {
                  string errorMessage = string.Format(SharedGlobalStrings.PlatzhalterXIstVerwaist, nameOfContainedPlaceholder);
                  extractionResults.Add(new DataExtractionResult() { Rule = rule, ErrorMessage = errorMessage, IsInfrastructureError = true });
                }
                else
                {
                  var placeholderResult = extractionResults.FirstOrDefault(c => c.Rule.General.Name == nameOfContainedPlaceholder && c.Verification == Verifier.Verifications.None && string.IsNullOrEmpty(c.ErrorMessage));
                  if (placeholderResult == null)
                  {
                    if (CheckIsWithinAllowFailedExtractions(config, nameOfContainedPlaceholder))
                    {
                      dataToFill.Add((nameOfContainedPlaceholder, string.Empty));
                    }
                    else
                    {
                      string errorMessage = string.Format(SharedGlobalStrings.PlatzhalterXLiefertKeinGültigesErgebnis, nameOfContainedPlaceholder);
                      extractionResults.Add(new DataExtractionResult() { Rule = rule, ErrorMessage = errorMessage });
                    }
                  }
                  else
                  {
                    dataToFill.Add((nameOfContainedPlaceholder, placeholderResult.Value));
                  }
                }
              }

              string customText = rule.General.DataDetermination.CustomText;
              foreach (var item in dataToFill)
              {
                // Each placeholder is written as Placeholders.Start + name + Placeholders.End; a
                // null value is replaced by empty text.
                customText = customText.Replace(Placeholders.Start + item.name + Placeholders.End, item.value ?? string.Empty);
              }

              // For query rules the filled text becomes the query input, and placeholder errors
              // are not carried into innerErrorMsg.
              if (rule.General.DataType.Type == DataType.Types.Query || rule.General.DataType.Type == DataType.Types.QueryWithList)
              {
                textForQueryEvaluation = customText;
                innerErrorMsg = string.Empty;
              }
              else
              {
                // Added after any placeholder error results, so this is the result that
                // extractionResults.Last() picks up below.
                extractionResults.Add(new DataExtractionResult() { Rule = rule, Value = customText });
              }

              break;

            // Produces the next number of a sequence, from a shared counter or from a sequence
            // kept for this rule.
            case DataDetermination.Sources.SequentialNumber:

              {
                // A value cached for this profile and rule id is reused, so the same rule
                // evaluated again gets the cached number and no sequence call is made.
                if (config.CachedSequentialValues != null && config.CachedSequentialValues.TryGetValue((config.ProfileId, rule.General.Id), out var cachedSeqValue))
                {
                  extractionResults.Add(new DataExtractionResult() { Rule = rule, Value = cachedSeqValue });
                }
                else
                {
                  var dataDetermination = rule.General.DataDetermination;
                  // Sequences kept for a single rule are stored under the negated rule id, so rule
                  // id 7 uses -7.
                  int counterRuleId = -rule.General.Id;

                  // A counter id above zero selects a shared counter whose start, increment,
                  // format and retention days replace the rule's own settings.
                  var counter = dataDetermination.SequentialCounterId > 0
                      ? SequentialCounterStore.Instance.GetById(dataDetermination.SequentialCounterId)
                      : null;

                  long baseStart = counter?.StartValue ?? dataDetermination.SequentialStart;
                  int increment = counter?.Increment ?? dataDetermination.SequentialIncrement;
                  string format = counter != null ? counter.Format : dataDetermination.SequentialFormat;
                  int? deleteAfterDays = counter != null ? counter.DeleteAfterDays : dataDetermination.SequentialDeleteAfterDays;
                  long nextValue;
                  // Preview only reads the current value through the GetCurrentValue methods:
                  // current plus increment, or the start value when nothing is stored. A current
                  // value of 10 with increment 5 gives 15.
                  if (config.IsPreview)
                  {
                    var cur = counter != null
                        ? SequentialNumberManager.Instance.GetCurrentValueForCounter(counter.Id)
                        : SequentialNumberManager.Instance.GetCurrentValue(config.ProfileId, counterRuleId);
                    nextValue = cur.HasValue ? cur.Value + increment : baseStart;
                  }
                  else
                  {
                    // Outside preview the value comes from GetNextValueForCounter or GetNextValue,
                    // which receive start, increment and deleteAfterDays.
                    nextValue = counter != null
                        ? SequentialNumberManager.Instance.GetNextValueForCounter(counter.Id, baseStart, increment, deleteAfterDays)
                        : SequentialNumberManager.Instance.GetNextValue(config.ProfileId, counterRuleId, baseStart, increment, deleteAfterDays);
                  }

                  string formattedNumber;
                  try
                  {
                    // A numeric format such as D5 turns 42 into 00042; an invalid format string
                    // throws FormatException, and the plain number is used instead.
                    formattedNumber = string.IsNullOrEmpty(format) ? nextValue.ToString() : nextValue.ToString(format);
                  }
                  catch (FormatException)
                  {
                    formattedNumber = nextValue.ToString();
                  }

                  extractionResults.Add(new DataExtractionResult() { Rule = rule, Value = formattedNumber });
                }
              }
              break;
          }

          // Query stage: turns the text collected in the switch into this rule's result, adding
          // one result on each path.
          if (rule.General.DataType.Type == DataType.Types.Query)
          {
            // Blank input counts as the empty-text verification failure unless
            // IsAllowEmptyInputForQuery permits it.
            if (string.IsNullOrWhiteSpace(innerErrorMsg) && string.IsNullOrWhiteSpace(textForQueryEvaluation) && !IsAllowEmptyInputForQuery(rule))
            {
              innerErrorMsg = Verifier.GetVerificationFailureDescription(Verifier.Verifications.ExtractedTextIsEmpty);
            }

            if (string.IsNullOrWhiteSpace(innerErrorMsg))
            {
              // Item2 of the evaluator's tuple is the query result; the found variables are not
              // used here.
              var queryData = QueryDataEvaluator.GetQueryResult(rule.General.DataType.QueryData, textForQueryEvaluation, out List<string> outFoundVariables);
              string queryResult = queryData.Item2;
              // An empty query result is an error unless the query allows an empty result.
              if (string.IsNullOrEmpty(queryResult) && !rule.General.DataType.QueryData.AllowEmptyQueryResult)
              {
                extractionResults.Add(new DataExtractionResult() { Rule = rule, ErrorMessage = SharedGlobalStrings.AbfrageergebnisIstLeer });
              }
              else
              {
                // The input text is stored on the result next to the query value.
                extractionResults.Add(new DataExtractionResult() { Rule = rule, Value = queryResult, TextForQueryEvaluation = textForQueryEvaluation });
              }
            }
            else
            {
              extractionResults.Add(new DataExtractionResult() { Rule = rule, ErrorMessage = innerErrorMsg, IsInfrastructureError = innerErrorMsgIndicatesInfrastructureError });
            }
          }
          else if (rule.General.DataType.Type == DataType.Types.QueryWithList)
          {
            if (string.IsNullOrWhiteSpace(innerErrorMsg) && string.IsNullOrWhiteSpace(textForQueryEvaluation) && !IsAllowEmptyInputForQuery(rule))
            {
              innerErrorMsg = Verifier.GetVerificationFailureDescription(Verifier.Verifications.ExtractedTextIsEmpty);
            }

            if (string.IsNullOrWhiteSpace(innerErrorMsg))
            {
              // A second cancellation check right before the list evaluation; cancelling here ends
              // the run with false.
              if (config.CancellationToken.IsCancellationRequested)
              {
                errorMsg = SharedGlobalStrings.AuswertungAbgebrochen;
                return false;
              }

              var queryData = QueryListDataEvaluator.GetQueryResult(rule, textForQueryEvaluation, out List<string> outFoundVariables, out string errMsg);
              string queryResult = queryData.Item2;
              // An evaluator error counts as infrastructure error and is checked before the
              // empty-result test.
              if (!string.IsNullOrWhiteSpace(errMsg))
              {
                extractionResults.Add(new DataExtractionResult() { Rule = rule, ErrorMessage = errMsg, IsInfrastructureError = true });
              }
              else if (string.IsNullOrEmpty(queryResult) && !rule.General.DataType.QueryListData.AllowEmptyQueryResult)
              {
                extractionResults.Add(new DataExtractionResult() { Rule = rule, ErrorMessage = SharedGlobalStrings.AbfrageergebnisIstLeer });
              }
              else
              {
                extractionResults.Add(new DataExtractionResult() { Rule = rule, Value = queryResult, TextForQueryEvaluation = textForQueryEvaluation });
              }
            }
            else
            {
              extractionResults.Add(new DataExtractionResult() { Rule = rule, ErrorMessage = innerErrorMsg, IsInfrastructureError = innerErrorMsgIndicatesInfrastructureError });
            }
          }

          // Post-processing works on the result added last for this rule.
          var result = extractionResults.Last();
          string value = result.Value;
          // Clean-up, verification and formatting run only on results without an error; failed
          // results keep their error unchanged.
          if (string.IsNullOrEmpty(result.ErrorMessage))
          {
            // Skips clean-up when a helper already applied it; otherwise TryCleanUp runs the
            // rule's clean-up tasks and writes any failure into result.ErrorMessage.
            if (result.CleanUpApplied || TryCleanUp(result, result.Rule.CleanUp.EditingTasks, true, out value))
            {
              result.Value = value;

              Verifier.Verifications verification = Verifier.Verifications.None;

              // Form field rules that allow empty values pass that setting on to the verifier.
              bool allowEmptyValue = result.Rule.General.DataDetermination.Source == DataDetermination.Sources.FormFieldValue && result.Rule.General.DataDetermination.FormsSettings.AllowEmptyValues;
              // Query, list-query, custom-data and sequential-number results are not verified and
              // keep Verification None.
              if (result.Rule.General.DataType.Type != DataType.Types.Query
                  && result.Rule.General.DataType.Type != DataType.Types.QueryWithList
                  && result.Rule.General.DataDetermination.Source != DataDetermination.Sources.CustomData
                  && result.Rule.General.DataDetermination.Source != DataDetermination.Sources.SequentialNumber)
              {
                // Only the verification outcome is kept; the boolean return is discarded.
                _ = new Verifier(result.Rule, result.Value, allowEmptyValue).GetIsValid(result.Rule.Verifications, result.Rule.General.DataType, out verification);
              }

              result.Verification = verification;

              // Text results get the Format editing tasks, and the rule counts as processed only
              // if that formatting succeeds.
              if (result.Verification == Verifier.Verifications.None && result.Rule.General.DataType.Type == DataType.Types.Text)
              {
                if (TryCleanUp(result, result.Rule.Format.EditingTasks, false, out string formattedValue))
                {
                  result.Value = formattedValue;
                  // Whitespace at the ends is kept only when a format task itself has leading or
                  // trailing whitespace.
                  result.KeepOuterWhitespace = GetHasDeliberateOuterWhitespace(formattedValue, result.Rule.Format.EditingTasks);
                  processedRuleNames.Add(rule.General.Name);
                }
              }
              else if (result.Verification == Verifier.Verifications.None)
              {
                // A date with an output format is parsed again and rewritten in that format; the
                // parsed date is kept in RecognizedDate.
                if (result.Rule.General.DataType.Type == DataType.Types.Date && !string.IsNullOrWhiteSpace(result.Rule.General.DataType.DateData.OutputFormat) && new Verifier(result.Rule, result.Value, false).TryGetDate(out DateTime date))
                {
                  result.Value = DateData.GetFormattedValue(date, result.Rule.General.DataType.DateData.OutputFormat, AppData.OriginalCulture);
                  result.RecognizedDate = date;
                  result.KeepOuterWhitespace = GetHasDeliberateOuterWhitespace(result.Value, result.Rule.General.DataType.DateData.OutputFormat);
                }
                else if (result.Rule.General.DataType.Type == DataType.Types.Number && result.Rule.General.DataType.NumberData.FormatOutput && new Verifier(result.Rule, result.Value, false).TryGetNumber(out decimal number))
                {
                  // Numbers are reformatted only when FormatOutput is set and the value parses as
                  // a decimal.
                  result.Value = NumberData.GetFormattedValue(number, result.Rule.General.DataType.NumberData, AppData.OriginalCulture);
                }

                // Any other verified result marks its rule as processed, reformatted or not.
                processedRuleNames.Add(rule.General.Name);
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        // An exception ends the run; errorMsg gets the inner exception's message when there is
        // one, and the results so far stay in the list.
        ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        errorMsg = (ex.InnerException ?? ex).Message;
      }
      finally
      {
        try
        {
          // The caller's document must stay open for the caller.
          if (pdfDocument != config.PdfDocument)
          {
            pdfDocument?.Dispose();
          }
        }
        catch
        { }

        // Each disposal is guarded on its own, so a failure in one does not skip the other.
        try
        {
          contentPdfDocument?.Dispose();
        }
        catch
        { }
      }

      // Reached after normal completion or a caught exception, but not after an early return
      // false. Rules allowing empty results that never succeeded get empty values here and count
      // as processed.
      TryAddMissingPlaceholderResultsWithEmptyValue(config, extractionResults, processedRuleNames);

      bool result2;
      // With AllowFailedExtractions only a run-level error fails the run. Otherwise every result's
      // rule name must be processed, so any result whose name never succeeded makes the run fail.
      if (config.AllowFailedExtractions)
      {
        result2 = string.IsNullOrEmpty(errorMsg);
      }
      else
      {
        result2 = string.IsNullOrEmpty(errorMsg) && extractionResults.All(c => processedRuleNames.Contains(c.Rule.General.Name));
      }

      return result2;
    }

    /// <summary>
    /// Clean-up outside the main loop is needed only when date or number search is active.
    /// </summary>
    private static bool GetIsCleanUpNecessary(DataExtractionRule rule)
    {
      return rule.General.DataType.GetHasActiveSearchForDates() || rule.General.DataType.GetHasActiveSearchForNumbers();
    }

    /// <summary>
    /// Applies the clean-up tasks to a helper's result in place, unless clean-up is not needed or
    /// the result already failed. The adjusted value is kept, and CleanUpApplied is set, even when
    /// clean-up reported an error.
    /// </summary>
    private static void DoTheCleanUpIfNecessary(DataExtractionRule rule, DataExtractionResult result)
    {
      if (!GetIsCleanUpNecessary(rule))
      {
        return;
      }

      if (!string.IsNullOrEmpty(result.ErrorMessage))
      {
        return;
      }

      string value = result.Value;
      if (!TryCleanUp(rule, ref value, out string outErrMsg))
      {
        result.ErrorMessage = outErrMsg;
      }

      result.Value = value;

      result.CleanUpApplied = true;
    }

    /// <summary>
    /// Runs the rule's clean-up tasks on value through an Editor and reports the first primary
    /// error, else the first secondary one; returns true when there was none. Null input is treated
    /// as empty text.
    /// </summary>
    private static bool TryCleanUp(DataExtractionRule rule, ref string value, out string outErrMsg)
    {
      outErrMsg = null;

      Editor editor = new Editor();
      value = editor.GetAdjustedString(value ?? string.Empty, rule.CleanUp.EditingTasks, true);
      if (editor.PrimaryEditingErrors.Any())
      {
        outErrMsg = SharedGlobalStrings.FehlerBei + Environment.NewLine + EditingTask.GetPrimaryTaskPartsDescription(editor.PrimaryEditingErrors.First());
      }
      else if (editor.SecondaryEditingErrors.Any())
      {
        outErrMsg = SharedGlobalStrings.FehlerBei + Environment.NewLine + EditingTask.GetFullSecondaryTaskPartsDescription(editor.SecondaryEditingErrors.First());
      }

      return outErrMsg == null;
    }

    /// <summary>
    /// Tells whether outer whitespace in value is deliberate. The value must differ from its
    /// trimmed form, and some editing task must have a Text1 or Text2 that starts or ends with
    /// whitespace; for value ' x' and a task whose Text2 is ' ' the result is true.
    /// </summary>
    public static bool GetHasDeliberateOuterWhitespace(string value, EditingTasks editingTasks)
    {
      if (string.IsNullOrEmpty(value) || value == value.Trim())
      {
        return false;
      }

      if (editingTasks == null)
      {
        return false;
      }

      // A null Items list counts as having no tasks.
      return editingTasks.Items?.Any(c => HasEdgeWhitespace(c.Text1) || HasEdgeWhitespace(c.Text2)) ?? false;
    }

    /// <summary>
    /// Same test for a date output format: here the format text itself must start or end with
    /// whitespace.
    /// </summary>
    public static bool GetHasDeliberateOuterWhitespace(string value, string formatText)
    {
      if (string.IsNullOrEmpty(value) || value == value.Trim())
      {
        return false;
      }

      return HasEdgeWhitespace(formatText);
    }

    /// <summary>
    /// True when the first or the last character is whitespace; ^1 indexes the last character.
    /// </summary>
    private static bool HasEdgeWhitespace(string text) =>
    !string.IsNullOrEmpty(text) &&
    (char.IsWhiteSpace(text[0]) || char.IsWhiteSpace(text[^1]));

    /// <summary>
    /// True when some rule with this name allows an empty result; a null config or rule list gives
    /// false.
    /// </summary>
    private static bool CheckIsWithinAllowFailedExtractions(DataReaderConfig config, string ruleName)
    {
      return config?.Rules?.Items?.Any(c => c.General.Name == ruleName && c.General.AllowEmptyResult) == true;
    }

    /// <summary>
    /// A result is an infrastructure failure when it is flagged as one or its verification is one
    /// of the file, permission, form-field or scanned-image cases below; a null result is not.
    /// </summary>
    public static bool GetIsInfrastructureFailure(DataExtractionResult result)
    {
      if (result == null)
      {
        return false;
      }

      if (result.IsInfrastructureError)
      {
        return true;
      }

      switch (result.Verification)
      {
        case Verifier.Verifications.FileDoesNotExist:
        case Verifier.Verifications.FileCanOnlyBeReadByAdmins:
        case Verifier.Verifications.FileIsLocked:
        case Verifier.Verifications.VersionNotPdfCompatible:
        case Verifier.Verifications.NoPermissionForDataExtraction:
        case Verifier.Verifications.FormDoesNotHaveFormFields:
        case Verifier.Verifications.FormFieldNotExisting:
        case Verifier.Verifications.ScannedDocumentHasNoTextButImages:
          return true;
      }

      return false;
    }

    /// <summary>
    /// Handles each rule name that allows empty results but was never processed, unless one of its
    /// results is an infrastructure failure. All its results become empty values marked
    /// IsEmptyByOption, keeping the former error or verification text as the reason, and the name
    /// is then marked processed.
    /// </summary>
    private static void TryAddMissingPlaceholderResultsWithEmptyValue(DataReaderConfig config, List<DataExtractionResult> extractionResults, HashSet<string> processedRuleNames)
    {
      var distinctRuleNames = (config?.Rules?.Items ?? new List<DataExtractionRule>(0)).Where(c => c.General.AllowEmptyResult).Select(c => c.General.Name).Distinct().ToList();
      foreach (var ruleName in distinctRuleNames)
      {
        if (processedRuleNames.Contains(ruleName))
        {
          continue;
        }

        // Results are matched by rule name; a result with a null Rule or General does not match.
        var results = extractionResults.Where(c => c.Rule?.General?.Name == ruleName).ToList();
        // One infrastructure failure among them leaves all results of that name unchanged and the
        // name unprocessed.
        if (!results.Any(GetIsInfrastructureFailure))
        {
          if (!results.Any())
          {
            // A name without any result gets a new result for the first rule with that name that
            // allows empty results.
            var dummyResult = new DataExtractionResult() { Rule = config.Rules.Items.First(c => c.General.Name == ruleName && c.General.AllowEmptyResult) };
            extractionResults.Add(dummyResult);
            results.Add(dummyResult);
          }

          foreach (var result in results)
          {
            // The reason is the error message if there is one, else the verification failure text,
            // else empty.
            string errorMessage = !string.IsNullOrEmpty(result.ErrorMessage) ? result.ErrorMessage : result.Verification != Verifier.Verifications.None ? Verifier.GetVerificationFailureDescription(result.Verification) : string.Empty;
            result.IsEmptyByOption = true;
            result.EmptyByOptionReason = errorMessage;
            result.ErrorMessage = string.Empty;
            result.Verification = Verifier.Verifications.None;
            result.Value = string.Empty;
            result.KeepOuterWhitespace = false;
          }

          processedRuleNames.Add(ruleName);
        }
      }
    }

    /// <summary>
    /// Reduces the results to one per rule name: the first without error or verification failure,
    /// else the first of that name. The chosen results keep their input order, so [A failed, B ok,
    /// A ok] gives [B ok, A ok].
    /// </summary>
    public static List<DataExtractionResult> GetExtractionResultsPerGroupSorted(List<DataExtractionResult> extractionResults)
    {
      var dict = new Dictionary<string, List<DataExtractionResult>>();
      foreach (var dataExtractionResult in extractionResults)
      {
        if (!dict.ContainsKey(dataExtractionResult.Rule.General.Name))
        {
          dict.Add(dataExtractionResult.Rule.General.Name, new List<DataExtractionResult>());
        }

        dict[dataExtractionResult.Rule.General.Name].Add(dataExtractionResult);
      }

      List<DataExtractionResult> newExtractionResultsList = new List<DataExtractionResult>();
      foreach (var groupedByKeyExtractionResultsList in dict.Values)
      {
        var result = groupedByKeyExtractionResultsList.FirstOrDefault(c => string.IsNullOrEmpty(c.ErrorMessage) && c.Verification == Verifier.Verifications.None);
        if (result != null)
        {
          newExtractionResultsList.Add(result);
        }
        else
        {
          newExtractionResultsList.Add(groupedByKeyExtractionResultsList.First());
        }
      }

      // IndexOf scans the input list once for each kept result to restore the input order.
      return newExtractionResultsList.OrderBy(c => extractionResults.IndexOf(c)).ToList();
    }

    /// <summary>
    /// Finds the first annotation whose rectangle fully contains rect: both horizontal edges within
    /// left..right and both vertical edges within bottom..top, in PDF coordinates where top is
    /// greater than bottom. Annotations are read from the page when the list passed in is null.
    /// </summary>
    public static bool GetRectBelongsToAnnotation(PdfPage pdfPage, Patagames.Pdf.FS_RECTF rect, List<PDFAnnotationInfo> annotationInfos, out PDFAnnotationInfo annotationInfo)
    {
      annotationInfo = null;

      if (annotationInfos == null)
      {
        PDFAnnotationProvider.TryGetPageAnnotations(pdfPage, out annotationInfos, out string annotationErr);
      }

      var annotationInfoLocal = annotationInfos.FirstOrDefault(c => rect.left >= c.Rectangle.left && rect.left <= c.Rectangle.right && rect.top <= c.Rectangle.top && rect.top >= c.Rectangle.bottom && rect.right >= c.Rectangle.left && rect.right <= c.Rectangle.right && rect.bottom <= c.Rectangle.top && rect.bottom >= c.Rectangle.bottom);
      if (annotationInfoLocal != null)
      {
        annotationInfo = annotationInfoLocal;
      }

      return annotationInfo != null;
    }

    /// <summary>
    /// Extracts a value from a rectangle stored in 120 DPI image pixels. It finds the page,
    /// converts the rectangle to PDF points, reads an annotation, text or barcode there, then
    /// applies clean-up, date search and number search.
    /// </summary>
    private static DataExtractionResult GetExtractionResultByPosition(string path, PdfDocument pdfDocument, DataExtractionRule rule)
    {
      var result = new DataExtractionResult() { Rule = rule };

      var determinationByPosition = rule.DeterminationByPosition;

      var pageLocator = new DataPageLocator();
      // A page that cannot be determined returns the locator's failure message and no value.
      if (!pageLocator.TryGetPageNumber(path, rule, determinationByPosition.PageDetermination, pdfDocument, out var pageLocation))
      {
        result.ErrorMessage = pageLocator.GetFailureMessage();
        return result;
      }

      if (!TryGetPageBySearchIndex(pdfDocument, pageLocation.PageIndex, out PdfPage pdfPage))
      {
        // The message appends the index and, in parentheses, the page count.
        result.ErrorMessage = SharedGlobalStrings.FehlerBeimLesenDerSeiteNr + pageLocation.PageIndex + " (" + pdfDocument.Pages.Count + ")";
        return result;
      }

      Rectangle rectangle = determinationByPosition.AreaDetermination.Rect;
      Patagames.Pdf.FS_RECTF rect = new Patagames.Pdf.FS_RECTF(rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom);
      // Each edge moves 5 image pixels inwards, is scaled by 0.6 and is flipped vertically because
      // PDF y grows upwards. With page height 842, Left 100 gives (100 + 5) * 0.6 = 63 and Top 200
      // gives 842 - 205 * 0.6 = 719.
      rect.left = (rect.left + 5) * cDPIAdjustment;
      rect.top = pdfPage.Height - (rect.top + 5) * cDPIAdjustment;
      rect.right = (rect.right - 5) * cDPIAdjustment;
      rect.bottom = pdfPage.Height - (rect.bottom - 5) * cDPIAdjustment;

      // Only unrotated pages are mapped through ToPageCoordinates; rotated pages keep the
      // converted rectangle.
      if (pdfPage.Rotation == PageRotate.Normal)
      {
        rect = PdfPageGeometry.ToPageCoordinates(pdfPage, rect);
      }

      try
      {
        // An annotation covering the rectangle takes precedence over page text and barcodes.
        if (GetRectBelongsToAnnotation(pdfPage, rect, null, out PDFAnnotationInfo annotationInfo))
        {
          result.Value = annotationInfo.GetAsString(true);
        }
        else if (rule.General.DataDetermination.Source == DataDetermination.Sources.DocumentText)
        {
          result.Value = (GetTextFromRect(pdfPage, rect) ?? string.Empty).Trim();
        }
        else
        {
          // The barcode path gets the original pixel rectangle, because
          // GetBarcodeTextFromSelectionRect does its own scaling.
          result.Value = GetBarcodeTextFromSelectionRect(pdfPage, determinationByPosition.AreaDetermination.Rect, rule.General.DataDetermination) ?? string.Empty;
        }

        // Clean-up comes before the date search so that the search sees the cleaned text.
        DoTheCleanUpIfNecessary(rule, result);

        // Date search replaces the value with the first date found; blank text without a date just
        // stays empty.
        if (string.IsNullOrEmpty(result.ErrorMessage) && rule.General.DataType.GetHasActiveSearchForDates())
        {
          if (DateRegexBuilder.Instance.TryGetFirstDateTimeFromText(result.Value, rule, out DateTime foundDate, out string outErrMsg))
          {
            result.Value = foundDate == foundDate.Date ? foundDate.ToString("dd.MM.yyyy", AppData.OriginalCulture) : foundDate.ToString(AppData.OriginalCulture);
          }
          else
          {
            if (!string.IsNullOrWhiteSpace(result.Value))
            {
              result.ErrorMessage = SharedGlobalStrings.KeinDatumImTextGefunden;
            }

            result.Value = string.Empty;
          }
        }

        string value = result.Value;
        // Number search runs only on error-free results and may rewrite the value.
        if (string.IsNullOrEmpty(result.ErrorMessage) && !NumberFinder.TryApplySearch(rule.General.DataType, ref value, out string errMsg))
        {
          result.ErrorMessage = errMsg;
        }

        result.Value = value;
      }
      catch (Exception ex)
      {
        // Exceptions while reading are kept on the result as infrastructure errors and logged, so
        // the run goes on with the next rule.
        result.ErrorMessage = (ex.InnerException ?? ex).Message;
        result.IsInfrastructureError = true;
        ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
      }

      return result;
    }

    /// <summary>
    /// Renders the whole page at 225 DPI onto a white bitmap and reads barcodes only within the
    /// selected area. It returns the first non-empty barcode text, or empty text when none is
    /// found.
    /// </summary>
    public static string GetBarcodeTextFromSelectionRect(PdfPage pdfPage, Rectangle rect, DataDetermination dataDetermination)
    {
      string barcodeText = string.Empty;
      int targetDpi = 225;
      // Points per rendered pixel: 72 / 225 = 0.32, so a page 612 points wide becomes (int)(612 /
      // 0.32) = 1912 pixels.
      float multiplier = 72f / targetDpi;
      int width = (int)(pdfPage.Width / multiplier);
      int height = (int)(pdfPage.Height / multiplier);

      // The selection goes from 120 DPI pixels to 225 DPI pixels with factor 0.6 / 0.32 = 1.875,
      // so Left 100 becomes 187 after truncation.
      Rectangle area = new Rectangle((int)(rect.Left * DataReader.cDPIAdjustment / multiplier), (int)(rect.Top * DataReader.cDPIAdjustment / multiplier), (int)((rect.Right - rect.Left) * DataReader.cDPIAdjustment / multiplier), (int)((rect.Bottom - rect.Top) * DataReader.cDPIAdjustment / multiplier));

      using (PdfBitmap pdfBitmap = new PdfBitmap(width, height, false, false))
      {
        // Filled with white before rendering, so the background behind the page content is white.
        pdfBitmap.FillRect(0, 0, width, height, FS_COLOR.White);

        using (var numImage = pdfBitmap.GetImage() as Bitmap)
        {
          numImage.SetResolution(targetDpi, targetDpi);

          pdfPage.Render(pdfBitmap, 0, 0, width, height, PageRotate.Normal, RenderFlags.FPDF_ANNOT);

          numImage.SetResolution(targetDpi, targetDpi);

          BarcodeReaderOptions options = new BarcodeReaderOptions()
          {
            ExpectMultipleBarcodes = true,
            ExpectBarcodeTypes = Barcode.GetBarcodeEncodingFromFormat(dataDetermination.BarcodeFormat),
            Speed = Barcode.GetBarcodeReadingSpeedFromPreprocessing(dataDetermination.BarcodePreprocessing),
            CropArea = area
          };

          // Without the ML option only the basic scan mode is used.
          if (!Options.Instance.Processing.ActivateMLForBarcodeDetection)
          {
            options.ScanMode = BarcodeScanMode.OnlyBasicScan;
          }

          // ExpectMultipleBarcodes lets the reader return every code in the crop area; only the
          // first with text is used.
          var result = BarcodeReader.Read((IronSoftware.Drawing.AnyBitmap)numImage, options).FirstOrDefault(c => !string.IsNullOrEmpty(c.Text));
          if (result != null)
          {
            barcodeText = result.Text;
          }
        }
      }

      return barcodeText ?? string.Empty;
    }

    /// <summary>
    /// Reads the text inside rect from a rotation-corrected copy of the page when PDFPageRotator
    /// provides one; that copy's document is disposed afterwards, and disposal errors are ignored.
    /// </summary>
    private static string GetTextFromRect(PdfPage pdfPageOriginal, FS_RECTF rect)
    {
      string textFromRect;
      if (PDFPageRotator.GetHasCorrectedRotation(pdfPageOriginal, out var pdfDocumentRotatedDocument, out var pdfPageRotatedDocument))
      {
        textFromRect = PDFPageRotator.GetTextFromRect(pdfPageOriginal, pdfPageRotatedDocument, rect);

        try
        {
          pdfDocumentRotatedDocument?.Dispose();
        }
        catch { /* do nothing */ }
      }
      else
      {
        textFromRect = pdfPageOriginal.Text.GetBoundedText(rect);
      }

      return textFromRect ?? string.Empty;
    }

    /// <summary>
    /// Extracts a value near a keyword. It locates the page and the keyword area, derives the data
    /// area from the keyword's bounds and the rule's position and extensions, then reads a date,
    /// barcode text, annotation text or page text.
    /// </summary>
    private static DataExtractionResult GetExtractionResultByKeyword(string path, PdfDocument pdfDocument, DataExtractionRule rule)
    {
      var result = new DataExtractionResult() { Rule = rule };

      var determinationByKeyword = rule.DeterminationByKeyword;

      // When the page is to be found by the data-area keyword, the page determination is built
      // from the area determination instead.
      var pageDetermination = determinationByKeyword.PageDetermination.Type == DataPageDetermination.Types.UseDataAreaKeyword ? DataPageLocator.GetPageDeterminationFromAreaDetermination(determinationByKeyword.AreaDetermination, rule.General.DataDetermination) : determinationByKeyword.PageDetermination;

      var pageLocator = new DataPageLocator();
      if (!pageLocator.TryGetPageNumber(path, rule, pageDetermination, pdfDocument, out var pageLocation))
      {
        result.ErrorMessage = pageLocator.GetFailureMessage();
        return result;
      }

      if ((!TryGetPageBySearchIndex(pdfDocument, pageLocation.PageIndex, out PdfPage originalPage)))
      {
        result.ErrorMessage = SharedGlobalStrings.FehlerBeimLesenDerSeiteNr + pageLocation.PageIndex + " (" + pdfDocument.Pages.Count + ")";
        return result;
      }

      // For document text an empty keyword is allowed only when date search is active.
      if (rule.General.DataDetermination.Source == DataDetermination.Sources.DocumentText && string.IsNullOrWhiteSpace(determinationByKeyword.AreaDetermination.Search.Phrase) && !rule.General.DataType.GetHasActiveSearchForDates())
      {
        result.ErrorMessage = SharedGlobalStrings.SchlüsselwortZumBestimmenDesDatenbereichsIstLeer;
        return result;
      }

      DataAreaLocator areaLocator = new DataAreaLocator();
      if (!areaLocator.TryGetAreaLocation(path, rule, determinationByKeyword, pdfDocument, pageLocation.PageIndex, out DataPageAreaLocation areaLocation))
      {
        // The message depends on whether the text or the barcodes of the page were searched.
        result.ErrorMessage = rule.General.DataDetermination.Source == DataDetermination.Sources.DocumentText ? SharedGlobalStrings.SchlüsselwortZumBestimmenDesDatenbereichsIstImTextDerSeiteNichtEnthalten : SharedGlobalStrings.SchlüsselwortIstInDenBarcodesDerSeiteNichtEnthalten;
        return result;
      }

      // Gives a rotation-corrected page and its temporary document where available; later reads
      // use rotatedPage ?? originalPage, and the temporary document is disposed after the value is
      // read.
      PDFPageRotator.GetHasCorrectedRotation(originalPage, out var tempRenderedDocument, out var rotatedPage);

      // A date the area locator already recognised is used directly, written as date only when its
      // time is midnight.
      if (rule.General.DataType.Type == DataType.Types.Date && areaLocation.DateTime != DateTime.MinValue)
      {
        result.Value = areaLocation.DateTime == areaLocation.DateTime.Date ? areaLocation.DateTime.ToString("dd.MM.yyyy", AppData.OriginalCulture) : areaLocation.DateTime.ToString(AppData.OriginalCulture);
      }
      else if (areaLocation.SearchLocation == DataPageAreaLocation.SearchLocations.PageBarcodes)
      {
        result.Value = areaLocation.BarcodeText;
      }
      else if (areaLocation.SearchLocation == DataPageAreaLocation.SearchLocations.PageAnnotations)
      {
        // For an annotation hit, the data area is derived from the annotation rectangle. If it
        // equals that rectangle the annotation itself is the value; otherwise another annotation
        // there, or the text of the area, is read.
        if (GetDataAreaFromKeywordArea(determinationByKeyword, originalPage, rotatedPage ?? originalPage, areaLocation.AnnotationInfo.Rectangle, out FS_RECTF dataAreaFromRect))
        {
          if (dataAreaFromRect == areaLocation.AnnotationInfo.Rectangle)
          {
            result.Value = areaLocation.AnnotationInfo.GetAsString(true);
          }
          else if (GetRectBelongsToAnnotation(originalPage, dataAreaFromRect, null, out PDFAnnotationInfo annotationInfo))
          {
            result.Value = annotationInfo.GetAsString(true);
          }
          else
          {
            result.Value = (GetTextFromRect(originalPage, dataAreaFromRect) ?? string.Empty).Trim();
          }
        }
        else
        {
          result.ErrorMessage = SharedGlobalStrings.ErmittelterDatenbereichsIstUngültig;
          return result;
        }
      }
      else
      {
        FindFlags findFlags;
        PdfFind find;
        // Text search follows the rule's case setting, while any other search mode always matches
        // case. The search starts at the character index where the area locator found the phrase.
        if (pageLocation.SearchMode == DataPageAreaLocation.SearchModes.Text)
        {
          findFlags = determinationByKeyword.AreaDetermination.Search.CaseSensitive ? FindFlags.MatchCase : FindFlags.None;
          find = (rotatedPage ?? originalPage).Text.Find(areaLocation.SearchPhrase, findFlags, areaLocation.CharIndex);
        }
        else
        {
          findFlags = FindFlags.MatchCase;
          find = (rotatedPage ?? originalPage).Text.Find(areaLocation.SearchPhrase, findFlags, areaLocation.CharIndex);
        }

        var foundText = find?.FoundText;
        if (foundText != null)
        {
          // The bounds of the found keyword are the anchor for the data area.
          FS_RECTF foundAreaNormalRotation = DataExtraction.GetKeywordAreaFromPdfTextInfo(foundText);
          if (GetDataAreaFromKeywordArea(determinationByKeyword, originalPage, rotatedPage, foundAreaNormalRotation, out FS_RECTF dataArea))
          {
            // With date search the text is cleaned up and parsed here, and CleanUpApplied keeps
            // the main loop from cleaning it again. A parse failure puts the unparsed text into
            // the error message.
            if (rule.General.DataType.GetHasActiveSearchForDates())
            {
              string resultByPosition = ((rotatedPage ?? originalPage).Text.GetBoundedText(dataArea) ?? string.Empty).Trim();
              if (!TryCleanUp(rule, ref resultByPosition, out string outErrMsg))
              {
                result.ErrorMessage = outErrMsg;
              }

              result.CleanUpApplied = true;

              if (DateRegexBuilder.Instance.TryGetDateTimeForRule(resultByPosition, rule, out DateTime date))
              {
                result.Value = date == date.Date ? date.ToString("dd.MM.yyyy", AppData.OriginalCulture) : date.ToString(AppData.OriginalCulture);
              }
              else
              {
                result.ErrorMessage = SharedGlobalStrings.UnbekanntesDatumsformat + Environment.NewLine + resultByPosition;
              }
            }
            else
            {
              result.Value = ((rotatedPage ?? originalPage).Text.GetBoundedText(dataArea) ?? string.Empty).Trim();
            }
          }
          else
          {
            result.ErrorMessage = SharedGlobalStrings.ErmittelterDatenbereichsIstUngültig;
            return result;
          }
        }
        else
        {
          result.ErrorMessage = SharedGlobalStrings.ErmittelterDatenbereichsIstUngültig;
          return result;
        }
      }

      try
      {
        // Disposal errors are ignored; the value has already been read at this point.
        tempRenderedDocument?.Dispose();
      }
      catch { /* do nothing */ }

      // With number search active the clean-up tasks run here, before TryApplySearch. Without it,
      // the main loop's clean-up runs unless CleanUpApplied is already set.
      if (rule.General.DataType.GetHasActiveSearchForNumbers())
      {
        DoTheCleanUpIfNecessary(rule, result);
      }

      if (string.IsNullOrEmpty(result.ErrorMessage))
      {
        string value = result.Value;
        if (!NumberFinder.TryApplySearch(rule.General.DataType, ref value, out string errMsg))
        {
          result.ErrorMessage = errMsg;
        }

        result.Value = value;
      }

      return result;
    }

    /// <summary>
    /// Collects page text: every page when the page determination is UseDataAreaKeyword, otherwise
    /// the one page the locator finds. Each page's annotation texts follow its text; clean-up, date
    /// search and number search then run as for positions.
    /// </summary>
    private static DataExtractionResult GetExtractionResultByPages(string path, PdfDocument pdfDocument, DataExtractionRule rule)
    {
      var result = new DataExtractionResult() { Rule = rule };

      var determinationByPages = rule.DeterminationByTextOfPages;

      try
      {
        var pageDetermination = determinationByPages.PageDetermination;

        StringBuilder sb = new StringBuilder();
        if (pageDetermination.Type == DataPageDetermination.Types.UseDataAreaKeyword)
        {
          // Each page is disposed after reading; page texts are separated by line breaks, and an
          // empty page text adds no break.
          for (int pageIndex = 0; pageIndex < pdfDocument.Pages.Count; pageIndex++)
          {
            using (var page = pdfDocument.Pages[pageIndex])
            {
              var text = PdfiumPageText.GetText(page);
              if (!string.IsNullOrEmpty(text))
              {
                if (sb.Length > 0) sb.AppendLine();
                sb.Append(text);
              }

              if (PDFAnnotationProvider.TryGetPageAnnotations(page, out List<PDFAnnotationInfo> annotationInfos, out string annotationErr))
              {
                // Annotation strings are appended directly, without a separator.
                sb.Append(string.Join(string.Empty, annotationInfos.Select(c => c.GetAsString(false))));
              }
            }
          }
        }
        else
        {
          var pageLocator = new DataPageLocator();
          if (!pageLocator.TryGetPageNumber(path, rule, pageDetermination, pdfDocument, out var pageLocation))
          {
            result.ErrorMessage = pageLocator.GetFailureMessage();
            return result;
          }

          if (!TryGetPageBySearchIndex(pdfDocument, pageLocation.PageIndex, out PdfPage pageByDetermination))
          {
            result.ErrorMessage = SharedGlobalStrings.FehlerBeimLesenDerSeiteNr + pageLocation.PageIndex + " (" + pdfDocument.Pages.Count + ")";
            return result;
          }

          sb.Append(PdfiumPageText.GetText(pageByDetermination));

          if (PDFAnnotationProvider.TryGetPageAnnotations(pageByDetermination, out List<PDFAnnotationInfo> annotationInfos, out string annotationErr))
          {
            sb.Append(string.Join(string.Empty, annotationInfos.Select(c => c.GetAsString(false))));
          }
        }

        // Trimmed once for the whole collected text.
        result.Value = sb.ToString().Trim();

        DoTheCleanUpIfNecessary(rule, result);

        if (string.IsNullOrEmpty(result.ErrorMessage) && rule.General.DataType.GetHasActiveSearchForDates())
        {
          if (DateRegexBuilder.Instance.TryGetFirstDateTimeFromText(result.Value, rule, out DateTime foundDate, out string outErrMsg))
          {
            result.Value = foundDate == foundDate.Date ? foundDate.ToString("dd.MM.yyyy", AppData.OriginalCulture) : foundDate.ToString(AppData.OriginalCulture);
          }
          else
          {
            if (!string.IsNullOrWhiteSpace(result.Value))
            {
              result.ErrorMessage = SharedGlobalStrings.KeinDatumImTextGefunden;
            }

            result.Value = string.Empty;
          }
        }

        string value = result.Value;
        if (string.IsNullOrEmpty(result.ErrorMessage) && !NumberFinder.TryApplySearch(rule.General.DataType, ref value, out string errMsg))
        {
          result.ErrorMessage = errMsg;
        }

        result.Value = value;
      }
      catch (Exception ex)
      {
        result.ErrorMessage = (ex.InnerException ?? ex).Message;
        result.IsInfrastructureError = true;
        ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
      }

      return result;
    }

    /// <summary>
    /// Turns a keyword rectangle into the data area. DataExtraction.GetDataArea applies the rule's
    /// data position on the normal-rotation page, or on the original page when that is null. The
    /// two area extensions follow, and an empty or inverted area gives false.
    /// </summary>
    private static bool GetDataAreaFromKeywordArea(DataExtractionRuleDeterminationByKeyword determinationByKeyword, PdfPage pdfPageOriginalRotation, PdfPage pdfPageNormalRotation, FS_RECTF foundArea, out FS_RECTF dataArea)
    {
      dataArea = DataExtraction.GetDataArea(determinationByKeyword.AreaDetermination.DataPosition, pdfPageNormalRotation ?? pdfPageOriginalRotation, foundArea);
      // A sum of zero, as for an all-zero rectangle, is treated as no area.
      if (dataArea.left + dataArea.right + dataArea.top + dataArea.bottom == 0)
      {
        return false;
      }

      // The extensions are used only if both succeed, the second extending the result of the
      // first; otherwise the unextended area is kept.
      if (determinationByKeyword.AreaExtensions1.TryGetExtendedArea(pdfPageOriginalRotation, pdfPageNormalRotation, dataArea, out var extendedArea1) && determinationByKeyword.AreaExtensions2.TryGetExtendedArea(pdfPageOriginalRotation, pdfPageNormalRotation, extendedArea1, out var extendedArea2))
      {
        dataArea = extendedArea2;
      }

      // PDF rectangles need right >= left and top >= bottom; anything else is rejected.
      if (dataArea.right < dataArea.left || dataArea.top < dataArea.bottom)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Returns the page at a zero-based index; an index outside 0..Count-1, or an exception while
    /// loading, gives false, and the exception is logged.
    /// </summary>
    private static bool TryGetPageBySearchIndex(PdfDocument pdfDocument, int index, out PdfPage pdfPage)
    {
      pdfPage = null;
      bool tryGetDocumentPage = false;

      try
      {
        if (index >= 0 && index < pdfDocument.Pages.Count)
        {
          pdfPage = pdfDocument.Pages[index];
          tryGetDocumentPage = true;
        }
      }
      catch (Exception ex)
      {
        ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
      }

      return tryGetDocumentPage;
    }

    /// <summary>
    /// Applies editing tasks to result.Value, passing isCleanUp on to the editor: true for clean-up
    /// tasks, false for format tasks. Query, list-query and date results and custom data pass
    /// through unchanged and always succeed. The first primary error, else the first secondary one,
    /// is written into result.ErrorMessage.
    /// </summary>
    private static bool TryCleanUp(DataExtractionResult result, EditingTasks editingTasks, bool isCleanUp, out string value)
    {
      if (result.Rule.General.DataType.Type == DataType.Types.Query
          || result.Rule.General.DataType.Type == DataType.Types.QueryWithList
          || result.Rule.General.DataType.Type == DataType.Types.Date
          || result.Rule.General.DataDetermination.Source == DataDetermination.Sources.CustomData)
      {
        value = result.Value;
        return true;
      }

      Editor editor = new Editor();
      value = editor.GetAdjustedString(result.Value, editingTasks, isCleanUp);
      if (editor.PrimaryEditingErrors.Any())
      {
        result.ErrorMessage = SharedGlobalStrings.FehlerBei + Environment.NewLine + EditingTask.GetPrimaryTaskPartsDescription(editor.PrimaryEditingErrors.First());
      }
      else if (editor.SecondaryEditingErrors.Any())
      {
        result.ErrorMessage = SharedGlobalStrings.FehlerBei + Environment.NewLine + EditingTask.GetFullSecondaryTaskPartsDescription(editor.SecondaryEditingErrors.First());
      }

      return !editor.PrimaryEditingErrors.Any() && !editor.SecondaryEditingErrors.Any();
    }
  }
}
