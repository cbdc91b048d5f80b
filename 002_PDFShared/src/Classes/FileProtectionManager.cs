/*
 * Holds the protection options applied to a PDF: a remove-password flag, two
 * FileEncryptionSettings objects, a metadata-exclusion flag and eight tri-state permission
 * adjustments. GetNewPdfUserAccessPermissions starts from a document's existing Patagames.Pdf
 * access flags and applies each adjustment through a local function that writes the shared
 * newPermissions variable. It then either merges in one fixed flag mask or falls back to that mask
 * alone. When every adjustment is LeaveUnchanged, the original flags come back untouched.
 * GetPermissionAdjustmentDescription turns an adjustment into display text from
 * SharedGlobalStrings.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace PDFShared.Classes
{
    public class FileProtectionManager
    {
        #region Properties

        private bool rem_Password = false;
        public bool RemovePassword
        {
            get { return rem_Password; }
            set { rem_Password = value; }
        }

        /// <summary>
        /// Both settings objects start as fresh instances, so they stay non-null until a caller
        /// assigns null.
        /// </summary>
        private FileEncryptionSettings _userPasswordEncryptionSettings = new FileEncryptionSettings();
        public FileEncryptionSettings UserPasswordEncryptionSettings
        {
            get { return _userPasswordEncryptionSettings; }
            set { _userPasswordEncryptionSettings = value; }
        }

        private bool _excludeMetadataFromEncryption = false;
        public bool ExcludeMetadataFromEncryption
        {
            get { return _excludeMetadataFromEncryption; }
            set { _excludeMetadataFromEncryption = value; }
        }

        private FileEncryptionSettings _permissionsPasswordEncryptionSettings = new FileEncryptionSettings();
        public FileEncryptionSettings PermissionsPasswordEncryptionSettings
        {
            get { return _permissionsPasswordEncryptionSettings; }
            set { _permissionsPasswordEncryptionSettings = value; }
        }

        /// <summary>
        /// Every permission adjustment defaults to LeaveUnchanged, so a newly created manager makes
        /// GetNewPdfUserAccessPermissions return its input as is.
        /// </summary>
        private FileProtectionManager.PermissionAdjustments _permitPrintInLowQuality = FileProtectionManager.PermissionAdjustments.LeaveUnchanged;
        public FileProtectionManager.PermissionAdjustments PermitPrintInLowQuality
        {
            get { return _permitPrintInLowQuality; }
            set { _permitPrintInLowQuality = value; }
        }

        private FileProtectionManager.PermissionAdjustments _permitPrintInFullQuality = FileProtectionManager.PermissionAdjustments.LeaveUnchanged;
        public FileProtectionManager.PermissionAdjustments PermitPrintInFullQuality
        {
            get { return _permitPrintInFullQuality; }
            set { _permitPrintInFullQuality = value; }
        }

        private FileProtectionManager.PermissionAdjustments _permitModifyDocument = FileProtectionManager.PermissionAdjustments.LeaveUnchanged;
        public FileProtectionManager.PermissionAdjustments PermitModifyDocument
        {
            get { return _permitModifyDocument; }
            set { _permitModifyDocument = value; }
        }

        private FileProtectionManager.PermissionAdjustments _permitExtractContent = FileProtectionManager.PermissionAdjustments.LeaveUnchanged;
        public FileProtectionManager.PermissionAdjustments PermitExtractContent
        {
            get { return _permitExtractContent; }
            set { _permitExtractContent = value; }
        }

        private FileProtectionManager.PermissionAdjustments _permitAccessibilityExtractContent = FileProtectionManager.PermissionAdjustments.LeaveUnchanged;
        public FileProtectionManager.PermissionAdjustments PermitAccessibilityExtractContent
        {
            get { return _permitAccessibilityExtractContent; }
            set { _permitAccessibilityExtractContent = value; }
        }

        private FileProtectionManager.PermissionAdjustments _permitAnnotations = FileProtectionManager.PermissionAdjustments.LeaveUnchanged;
        public FileProtectionManager.PermissionAdjustments PermitAnnotations
        {
            get { return _permitAnnotations; }
            set { _permitAnnotations = value; }
        }

        private FileProtectionManager.PermissionAdjustments _permitFormsFill = FileProtectionManager.PermissionAdjustments.LeaveUnchanged;
        public FileProtectionManager.PermissionAdjustments PermitFormsFill
        {
            get { return _permitFormsFill; }
            set { _permitFormsFill = value; }
        }

        private FileProtectionManager.PermissionAdjustments _permitAssembleDocument = FileProtectionManager.PermissionAdjustments.LeaveUnchanged;
        public FileProtectionManager.PermissionAdjustments PermitAssembleDocument
        {
            get { return _permitAssembleDocument; }
            set { _permitAssembleDocument = value; }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Example: the original has only PrintDocument, PermitPrintInLowQuality is SetToFalse and
        /// the rest are LeaveUnchanged. The clear leaves none of the eight flags set, so the result
        /// is the fixed mask alone. If PermitFormsFill were also SetToTrue, FillForm would stay set
        /// and the mask would be ORed onto the adjusted flags instead.
        /// </summary>
        public Patagames.Pdf.Enums.PdfUserAccessPermission GetNewPdfUserAccessPermissions(Patagames.Pdf.Enums.PdfUserAccessPermission originalPermissions)
        {
            Patagames.Pdf.Enums.PdfUserAccessPermission newPermissions = originalPermissions;

            // If no PermissionAdjustments has been set new permissions must not be created
            if (!new List<FileProtectionManager.PermissionAdjustments>()
            {
                this.PermitPrintInLowQuality,
                this.PermitPrintInFullQuality,
                this.PermitModifyDocument,
                this.PermitExtractContent,
                this.PermitAccessibilityExtractContent,
                this.PermitAnnotations,
                this.PermitFormsFill,
                this.PermitAssembleDocument
            }.Any(x => x != FileProtectionManager.PermissionAdjustments.LeaveUnchanged))
            {
                // This early exit skips both the adjustment step and the mask step, so a manager
                // whose adjustments are all LeaveUnchanged never adds the mask bits.
                return newPermissions;
            }
            
            // The adjustments run in this fixed order on the same variable. Each call touches only
            // its own flag, so a SetToFalse here clears just that flag and keeps every other bit
            // the original had.
            AdjustProperty(Patagames.Pdf.Enums.PdfUserAccessPermission.PrintDocument, this.PermitPrintInLowQuality);
            AdjustProperty(Patagames.Pdf.Enums.PdfUserAccessPermission.PrintDocumentHighRes, this.PermitPrintInFullQuality);
            AdjustProperty(Patagames.Pdf.Enums.PdfUserAccessPermission.ModifyDocument, this.PermitModifyDocument);
            AdjustProperty(Patagames.Pdf.Enums.PdfUserAccessPermission.AccessContentForExtraction, this.PermitExtractContent);
            AdjustProperty(Patagames.Pdf.Enums.PdfUserAccessPermission.AccessContentForAccessibility, this.PermitAccessibilityExtractContent);
            AdjustProperty(Patagames.Pdf.Enums.PdfUserAccessPermission.ModifyAnnotations, this.PermitAnnotations);
            AdjustProperty(Patagames.Pdf.Enums.PdfUserAccessPermission.FillForm, this.PermitFormsFill);
            AdjustProperty(Patagames.Pdf.Enums.PdfUserAccessPermission.AssembleDocument, this.PermitAssembleDocument);

            // (newPermissions & x) == x holds only when every bit of x is set, so a flag counts as
            // granted only when it is fully present after the adjustments.
            if (new List<Patagames.Pdf.Enums.PdfUserAccessPermission>()
            {
                Patagames.Pdf.Enums.PdfUserAccessPermission.PrintDocument,
                Patagames.Pdf.Enums.PdfUserAccessPermission.PrintDocumentHighRes,
                Patagames.Pdf.Enums.PdfUserAccessPermission.ModifyDocument,
                Patagames.Pdf.Enums.PdfUserAccessPermission.AccessContentForExtraction,
                Patagames.Pdf.Enums.PdfUserAccessPermission.AccessContentForAccessibility,
                Patagames.Pdf.Enums.PdfUserAccessPermission.ModifyAnnotations,
                Patagames.Pdf.Enums.PdfUserAccessPermission.FillForm,
                Patagames.Pdf.Enums.PdfUserAccessPermission.AssembleDocument
            }.Any(x => (newPermissions & x) == x))
            {
                // At least one of the eight flags is granted, so the fixed mask is ORed in and all
                // adjusted bits are kept; unchecked lets the negative literal convert to the enum
                // even if its underlying type cannot hold a negative value.
                newPermissions |= unchecked((Patagames.Pdf.Enums.PdfUserAccessPermission)(-3904));
            }
            else
            {
                // No flag is granted, so the adjusted flags are discarded and replaced by the
                // fixed mask, which also drops any bits outside the eight that the original
                // carried.
                newPermissions = unchecked((Patagames.Pdf.Enums.PdfUserAccessPermission)(-3904));
            }

            return newPermissions;

            // Sets or clears a single permission flag according to the adjustment
            void AdjustProperty(Patagames.Pdf.Enums.PdfUserAccessPermission newPermission, FileProtectionManager.PermissionAdjustments adjustment)
            {
                // The local function captures newPermissions, so its assignments change the value
                // the outer method returns. It is declared after the return but can still be
                // called anywhere in the method. An adjustment value outside the three cases
                // matches nothing and changes no bit.
                switch (adjustment)
                {
                    case PermissionAdjustments.LeaveUnchanged:
                        // Nothing to do here
                        break;
                    case PermissionAdjustments.SetToTrue:
                        newPermissions = newPermissions | newPermission;
                        break;
                    case PermissionAdjustments.SetToFalse:
                        // & ~newPermission clears exactly the bits of this flag and leaves all
                        // others as they were.
                        newPermissions = newPermissions & ~newPermission;
                        break;
                }
            }
        }

        /// <summary>
        /// Static, so no instance is needed; a value outside the three members, such as one
        /// produced by a cast, yields an empty string.
        /// </summary>
        public static string GetPermissionAdjustmentDescription(FileProtectionManager.PermissionAdjustments adjustment)
        {
            switch (adjustment)
            {
                case PermissionAdjustments.LeaveUnchanged:
                    return SharedGlobalStrings.UnverändertLassen;

                case PermissionAdjustments.SetToTrue:
                    return SharedGlobalStrings.Erlauben;

                case PermissionAdjustments.SetToFalse:
                    return SharedGlobalStrings.NichtErlauben;

                default:
                    return string.Empty;
            }
        }

        #endregion

        #region Enumerations

        /// <summary>
        /// Members take consecutive values from 0, so PermitAll is 12; inserting or reordering
        /// members shifts every later value.
        /// </summary>
        public enum Permissions
        {
            PermitPrint = 0,
            PermitModifyDocument,
            PermitExtractContent,
            PermitAnnotations,
            PermitReserved,
            PermitFormsFill,              
            PermitAccessibilityExtractContent,
            PermitAssembleDocument,
            PermitFullQualityPrint,
            PermitReserved2,
            NoPermissions,
            Reserved,
            PermitAll
        }

        /// <summary>
        /// LeaveUnchanged is 0, the enum default, so an uninitialized adjustment means no change.
        /// </summary>
        public enum PermissionAdjustments
        {
            LeaveUnchanged, 
            SetToTrue, 
            SetToFalse
        }

        #endregion
    }
}
