/*
 * Finds and repairs Outlook's COM automation registration, and starts Outlook through late binding
 * without interop assemblies. OutlookLateBinding creates Outlook.Application by ProgID and works
 * with its objects through reflection. GetIsTypeLibFailure tells a caller whether a failed call
 * points to a broken type library registration. TryRepair then finds MSOUTL.OLB from running
 * processes, registry hints and install folders, reads its version, and writes a per-user TypeLib
 * entry that needs no elevation. It confirms the entry with LoadRegTypeLib.
 * RemoveStaleOwnRegistration later deletes only entries carrying the marker value whose registered
 * file has gone.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using TYPELIBATTR = System.Runtime.InteropServices.ComTypes.TYPELIBATTR;
using Microsoft.Win32;

namespace PDFShared.Classes
{
    // ============================================================
    // Outlook late binding without Office interop assemblies.
    // ============================================================
    public static class OutlookLateBinding
    {
        public const string ProgId = "Outlook.Application";

        // Constants we use
        public const int olMailItem = 0;      // OlItemType.olMailItem
        public const int olFormatPlain = 1;   // OlBodyFormat.olFormatPlain
        public const int olFormatHTML = 2;    // OlBodyFormat.olFormatHTML
        public const int olByValue = 1;       // OlAttachmentType.olByValue
        public const int olSave = 0;          // OlInspectorClose.olSave
        public const int olDiscard = 1;       // OlInspectorClose.olDiscard
        public const int olFolderInbox = 6;   // OlDefaultFolders.olFolderInbox

        /// <summary>Creates an Outlook.Application COM instance via late binding.</summary>
        public static object CreateApplication()
        {
            var type = Type.GetTypeFromProgID(ProgId, throwOnError: true);
            // Because throwOnError is true, a ProgID that is not registered throws here, so type
            // is never null. CreateInstance returns a COM proxy whose members are reached through
            // InvokeMember.
            return Activator.CreateInstance(type);
        }

        /// <summary>Sets a property by reference with late binding.</summary>
        public static void SetPropertyRef(object target, string propertyName, object value)
        {
            if (target == null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            // PutRefDispProperty makes a COM property-put-by-reference call. This is the form
            // object-valued properties use, where a plain property set would assign by value.
            target.GetType().InvokeMember(
                propertyName,
                BindingFlags.PutRefDispProperty,
                null,
                target,
                new object[] { value });
        }

        /// <summary>Helper to convert VARIANT to string[] for recipients/links.</summary>
        public static string[] ToStringArray(object value)
        {
            if (value is string[] arr)
            {
                return arr;
            }

            // COM arrays of VARIANT arrive as object[]. An element that is not a string becomes
            // null in the result rather than throwing.
            if (value is object[] oa)
            {
                return Array.ConvertAll(oa, o => o as string);
            }

            if (value is string s)
            {
                return new[] { s };
            }

            // Null, numbers and any other shape give null, not an empty array, so callers must
            // check for null.
            return null;
        }
    }

    // ============================================================
    // Repairs a broken Outlook type library registration in the
    // current user's registry.
    // ============================================================
    public static class OutlookTypeLibSelfHeal
    {
        public const string TypeLibGuid = "{00062FFF-0000-0000-C000-000000000046}"; // Microsoft Outlook Object Library
        public const string OutlookApplicationClsid = "{0006F03A-0000-0000-C000-000000000046}";
        public const string UserKeyPath = @"Software\Classes\TypeLib\" + TypeLibGuid;
        /// <summary>
        /// This value name tags a per-user version key as written by TryRepair.
        /// RemoveStaleOwnRegistration deletes only keys that carry it.
        /// </summary>
        public const string MarkerValueName = "IxvidexSoftwareSelfHeal";
        public const string TypeLibFileName = "MSOUTL.OLB";
        public const string OutlookExeName = "OUTLOOK.EXE";

        /// <summary>
        /// Both HRESULTs are matched by GetIsTypeLibFailure. The message checks there catch the
        /// same failure when it surfaces with a different HResult.
        /// </summary>
        public const int HResultCantLoadTypeLib = unchecked((int)0x80029C4A);
        public const int HResultLibNotRegistered = unchecked((int)0x8002801D);

        /// <summary>
        /// PreserveSig keeps the HRESULT as the return value, so a failed load yields a nonzero int
        /// instead of an exception.
        /// </summary>
        [DllImport("oleaut32.dll", EntryPoint = "LoadTypeLibEx", CharSet = CharSet.Unicode, PreserveSig = true)]
        private static extern int LoadTypeLibEx(
            [MarshalAs(UnmanagedType.LPWStr)] string szFile,
            int regkind,
            [MarshalAs(UnmanagedType.Interface)] out ITypeLib pptlib);

        [DllImport("oleaut32.dll", PreserveSig = true)]
        private static extern int LoadRegTypeLib(
            ref Guid rguid,
            ushort wVerMajor,
            ushort wVerMinor,
            int lcid,
            [MarshalAs(UnmanagedType.Interface)] out ITypeLib pptlib);

        // Platform leaves below TypeLib\{guid}\<version>\0.
        private static readonly string[] PlatformLeaves = new[]
        {
            "64",
            "32"
        };

        /// <summary>
        /// The 64-bit view is probed before the 32-bit one, so hints from both halves of the
        /// registry are collected.
        /// </summary>
        private static readonly RegistryView[] ViewOrderAs64ThenNative = new[]
        {
            RegistryView.Registry64,
            RegistryView.Registry32
        };

        /// <summary>True when the exception indicates a missing/unresolvable Outlook TLB registration.</summary>
        public static bool GetIsTypeLibFailure(Exception ex)
        {
            // The walk goes from the outer exception through each InnerException. A COM error
            // wrapped by reflection, such as a TargetInvocationException, is still recognised.
            for (Exception current = ex; current != null; current = current.InnerException)
            {
                if (current.HResult == HResultCantLoadTypeLib || current.HResult == HResultLibNotRegistered)
                {
                    return true;
                }

                string message = current.Message ?? string.Empty;
                // Text matching covers failures whose HResult is generic. "Typbibliothek" matches
                // a German-language message.
                if (message.IndexOf("type library", StringComparison.OrdinalIgnoreCase) >= 0
                    || message.IndexOf("TLB associated with", StringComparison.OrdinalIgnoreCase) >= 0
                    || message.IndexOf("IDS_OLEOBJ_E_NOTFOUND", StringComparison.OrdinalIgnoreCase) >= 0
                    || message.IndexOf("Typbibliothek", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>Extracts the executable path from a registry server value.</summary>
        public static string ParseServerPath(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            string path = value.Trim();
            // For a quoted value such as "C:\Office\OUTLOOK.EXE" /automation, the text between the
            // first two quotes is kept, giving C:\Office\OUTLOOK.EXE. With no closing quote, the
            // quotes are simply trimmed.
            if (path.StartsWith("\""))
            {
                int end = path.IndexOf('"', 1);
                path = end > 0 ? path.Substring(1, end - 1) : path.Trim('"');
            }
            else
            {
                // An unquoted value is cut just after OUTLOOK.EXE, so the result ends at the
                // executable name.
                int exe = path.IndexOf(OutlookExeName, StringComparison.OrdinalIgnoreCase);
                // The test is exe > 0, not >= 0, so a value that begins with OUTLOOK.EXE is kept
                // whole. For C:\Office\OUTLOOK.EXE /embedding, the cut gives
                // C:\Office\OUTLOOK.EXE.
                if (exe > 0)
                {
                    path = path.Substring(0, exe + OutlookExeName.Length);
                }
            }

            return string.IsNullOrWhiteSpace(path) ? null : path;
        }

        /// <summary>
        /// Candidate OUTLOOK.EXE paths from running processes and the registry, in every registry view.
        /// </summary>
        public static IEnumerable<string> GetOutlookExeCandidates()
        {
            var paths = new List<string>();

            // Running OUTLOOK.EXE processes.
            try
            {
                // Paths of running processes are added first. GetRegisteredOutlookExePath uses
                // candidate order when several exist on disk.
                foreach (Process process in Process.GetProcessesByName("OUTLOOK"))
                {
                    using (process)
                    {
                        try
                        {
                            // Reading MainModule can throw for another user's or elevated process.
                            // The inner catch skips just that process and keeps the loop going.
                            string path = process.MainModule?.FileName;
                            if (!string.IsNullOrEmpty(path))
                            {
                                paths.Add(path);
                            }
                        }
                        catch
                        {
                            // processes of other users, no process rights, etc.
                        }
                    }
                }
            }
            catch
            {
            }

            // Each registry source sits in its own try, so a missing or unreadable key in one view
            // or hive does not stop the others from being probed.
            foreach (RegistryView view in ViewOrderAs64ThenNative)
            {
                try
                {
                    using (RegistryKey machineClasses = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, view))
                    {
                        // The default value of the CLSID key is tried as a version subkey name,
                        // along with the fixed "9.6". Empty values and case-insensitive duplicates
                        // are dropped, so one name is never probed twice.
                        string clsidData = machineClasses.OpenSubKey(@"CLSID\" + OutlookApplicationClsid)?.GetValue(string.Empty) as string;
                        foreach (string version in new[] { clsidData, "9.6" }.Where(v => !string.IsNullOrEmpty(v)).Distinct(StringComparer.OrdinalIgnoreCase))
                        {
                            string clsidPath = ParseServerPath(machineClasses.OpenSubKey(@"CLSID\" + OutlookApplicationClsid + @"\" + version + @"\LocalServer32")?.GetValue(string.Empty) as string);
                            if (clsidPath != null) paths.Add(clsidPath);
                        }
                    }
                }
                catch
                {
                }

                try
                {
                    using (RegistryKey machine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view))
                    {
                        // The default value of InstallRoot goes through ParseServerPath like a
                        // server command line. The versioned keys below supply a directory
                        // instead, so OUTLOOK.EXE is appended to it.
                        string underscorePath = ParseServerPath(machine.OpenSubKey(@"SOFTWARE\Microsoft\Office\Outlook\InstallRoot")?.GetValue(string.Empty) as string);
                        if (underscorePath != null) paths.Add(underscorePath);
                        foreach (string version in new[] { "16.0", "15.0" })
                        {
                            string directory = machine.OpenSubKey(@"SOFTWARE\Microsoft\Office\" + version + @"\Outlook")?.GetValue("InstallRoot") as string;
                            if (!string.IsNullOrWhiteSpace(directory))
                            {
                                paths.Add(Path.Combine(directory.Trim().Trim('"'), OutlookExeName));
                            }
                        }
                    }
                }
                catch
                {
                }
            }

            // Duplicates are removed ignoring case, since the same path is often found through a
            // process, a CLSID and an install key.
            return paths.Distinct(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>Best OUTLOOK.EXE candidate, preferring one that exists on disk, else null.</summary>
        /// <param name="registered">True when any candidate path was found.</param>
        public static string GetRegisteredOutlookExePath(out bool registered)
        {
            List<string> candidates = GetOutlookExeCandidates().ToList();
            // registered reports only that some hint exists, even when none of the paths is on
            // disk.
            registered = candidates.Count > 0;

            // Prefer a candidate that exists on disk, else any registered hint.
            return candidates.FirstOrDefault(File.Exists) ?? candidates.FirstOrDefault();
        }

        /// <summary>Best OUTLOOK.EXE candidate, preferring one that exists on disk, else null.</summary>
        public static string GetRegisteredOutlookExePath() => GetRegisteredOutlookExePath(out _);

        /// <summary>
        /// MSOUTL.OLB paths recorded under TYPELIB\{TypeLibGuid}, probed in
        /// every registry view and the per-user branch.
        /// </summary>
        public static IEnumerable<string> GetTypeLibFilesFromRegistry()
        {
            var roots = new List<RegistryKey>();
            var paths = new List<string>();

            try
            {
                foreach (RegistryView view in ViewOrderAs64ThenNative)
                {
                    // HKLM is opened in both views and HKCU is added. Any of these can be null
                    // when the TypeLib key is absent, and such roots are filtered out below.
                    roots.Add(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view).OpenSubKey(@"SOFTWARE\Classes\TypeLib\" + TypeLibGuid));
                }
                roots.Add(Registry.CurrentUser.OpenSubKey(@"Software\Classes\TypeLib\" + TypeLibGuid));

                foreach (RegistryKey root in roots.Where(r => r != null))
                {
                    foreach (string version in root.GetSubKeyNames())
                    {
                        foreach (string leaf in PlatformLeaves)
                        {
                            // This follows the COM layout
                            // TypeLib\{guid}\<version>\<lcid>\<platform>, with LCID 0 only. Every
                            // version subkey is read, not just the newest.
                            string path = root.OpenSubKey(version + @"\0\win" + leaf)?.GetValue(string.Empty) as string;
                            if (!string.IsNullOrWhiteSpace(path))
                            {
                                paths.Add(path.Trim().Trim('"'));
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Runs even after an exception, so every subkey opened above is disposed. Null
                // roots are skipped with ?.
                foreach (RegistryKey root in roots)
                {
                    root?.Dispose();
                }
            }

            return paths.Distinct(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>Candidate MSOUTL.OLB paths next to registered OUTLOOK.EXE paths, registry entries, and common install roots.</summary>
        public static IEnumerable<string> GetTypeLibFileCandidates()
        {
            var candidates = new List<string>();

            // A file next to each OUTLOOK.EXE candidate is tried first. Registry-recorded paths
            // come next, then the fixed Office16/Office15 Click-to-Run folders under both Program
            // Files locations.
            foreach (string exe in GetOutlookExeCandidates())
            {
                string directory = Path.GetDirectoryName(exe);
                if (!string.IsNullOrEmpty(directory))
                {
                    candidates.Add(Path.Combine(directory, TypeLibFileName));
                }
            }

            candidates.AddRange(GetTypeLibFilesFromRegistry());

            foreach (Environment.SpecialFolder folder in new[] { Environment.SpecialFolder.ProgramFiles, Environment.SpecialFolder.ProgramFilesX86 })
            {
                string baseDirectory = Environment.GetFolderPath(folder);
                if (!string.IsNullOrEmpty(baseDirectory))
                {
                    foreach (string version in new[] { "Office16", "Office15" })
                    {
                        candidates.Add(Path.Combine(baseDirectory, "Microsoft Office", "root", version, TypeLibFileName));
                    }
                }
            }

            return candidates.Distinct(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>First existing MSOUTL.OLB candidate, else null. <paramref name="searchLog"/> describes what was probed.</summary>
        public static string FindTypeLibFile(out string searchLog)
        {
            var probed = new List<string>();
            // The loop stops at the first candidate that exists. On success searchLog holds only
            // the found path, and each earlier miss is dropped.
            foreach (string candidate in GetTypeLibFileCandidates())
            {
                if (File.Exists(candidate))
                {
                    searchLog = candidate;
                    return candidate;
                }
                probed.Add(candidate);
            }

            // An empty probe list means no exe or registry hint produced any path. This differs
            // from paths that were derived but missing on disk.
            searchLog = probed.Count == 0
                ? "No candidate path could be derived (no registered type library or OUTLOOK.EXE)."
                : "No file at: " + string.Join("; ", probed);
            return null;
        }

        /// <summary>First existing MSOUTL.OLB candidate, else null.</summary>
        public static string FindTypeLibFile() => FindTypeLibFile(out _);

        /// <summary>Reads the type library version (wMajorVerNum.wMinorVerNum) from the OLB file.</summary>
        public static bool TryGetTypeLibVersion(string olbPath, out ushort major, out ushort minor)
        {
            // The outputs are preset to 9.6 before any failure point. A caller that ignores the
            // false return still gets a usable version, and TryRepair relies on this.
            major = 9;
            minor = 6;

            ITypeLib typeLib = null;
            try
            {
                // REGKIND_NONE loads the file without registering it, so reading the version
                // leaves the registry untouched.
                if (LoadTypeLibEx(olbPath, 2 /* REGKIND_NONE */, out typeLib) != 0 || typeLib == null)
                {
                    return false;
                }

                nint attributesPointer;
                // GetLibAttr hands back an unmanaged TYPELIBATTR block. It must go back through
                // ReleaseTLibAttr, which the inner finally does even if marshaling fails.
                typeLib.GetLibAttr(out attributesPointer);
                try
                {
                    var attributes = Marshal.PtrToStructure<TYPELIBATTR>(attributesPointer);
                    major = (ushort)attributes.wMajorVerNum;
                    minor = (ushort)attributes.wMinorVerNum;
                    return true;
                }
                finally
                {
                    typeLib.ReleaseTLibAttr(attributesPointer);
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                if (typeLib != null)
                {
                    // The COM reference is released in every path, including the early false
                    // return after a failed load.
                    Marshal.ReleaseComObject(typeLib);
                }
            }
        }

        /// <summary>0 on success, otherwise the HRESULT of LoadRegTypeLib for the given version.</summary>
        public static int ProbeLoadRegTypeLib(ushort major, ushort minor)
        {
            var libId = new Guid(TypeLibGuid);
            ITypeLib typeLib = null;
            try
            {
                // LCID 0 is the neutral locale and matches the "0" key that TryRepair writes. A
                // nonzero result such as HResultLibNotRegistered is returned as is.
                return LoadRegTypeLib(ref libId, major, minor, 0, out typeLib);
            }
            catch (Exception ex)
            {
                // Exceptions from the interop call itself, such as a missing entry point, are
                // turned into their HResult, so callers only ever see an int.
                return ex.HResult;
            }
            finally
            {
                if (typeLib != null)
                {
                    Marshal.ReleaseComObject(typeLib);
                }
            }
        }

        /// <summary>
        /// Re-registers the Outlook type library entries inside the current user's registry, using the &lt;major&gt;.&lt;minor&gt;
        /// version read from the existing file, so no elevation is required.
        /// </summary>
        public static bool TryRepair(out string details)
        {
            string olbPath = FindTypeLibFile(out string searchLog);
            if (olbPath == null)
            {
                details = "MSOUTL.OLB file missing: " + searchLog;
                return false;
            }

            // The return value is not checked. If the file can't be read, the preset 9.6 is used,
            // so the key becomes "9.6".
            TryGetTypeLibVersion(olbPath, out var major, out var minor);
            string unified = $"{major}.{minor}";

            try
            {
                // HKCU\Software\Classes is merged into the per-user view of HKEY_CLASSES_ROOT, so
                // LoadRegTypeLib sees this key without admin rights. CreateSubKey reuses an
                // existing key of the same version.
                using (RegistryKey typeLibKey = Registry.CurrentUser.CreateSubKey(UserKeyPath + @"\" + unified))
                {
                    // The description is copied from HKLM when that entry exists. Otherwise it
                    // becomes "(missing)".
                    typeLibKey.SetValue(string.Empty, ReadMachineRegistry(unified));
                    // The timestamp and source path mark this key as self-written.
                    // RemoveStaleOwnRegistration looks for this value before deleting anything.
                    typeLibKey.SetValue(MarkerValueName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " repaired from " + olbPath);

                    using (RegistryKey zeroKey = typeLibKey.CreateSubKey("0"))
                    {
                        zeroKey.SetValue(string.Empty, "Microsoft Outlook 16.0 Object Library");
                    }
                    // Creating 0\win32\help also creates 0\win32. The loop below then reopens that
                    // key to set its path.
                    using (RegistryKey helpDirectory = typeLibKey.CreateSubKey(@"0\win32\help"))
                    {
                        helpDirectory.SetValue(string.Empty, Path.GetDirectoryName(olbPath) ?? string.Empty);
                    }
                    foreach (string leaf in PlatformLeaves)
                    {
                        // Both win64 and win32 point to the one file found. LoadRegTypeLib can
                        // then resolve it from a 64-bit or a 32-bit process.
                        using (RegistryKey leafKey = typeLibKey.CreateSubKey(@"0\win" + leaf))
                        {
                            leafKey.SetValue(string.Empty, olbPath);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Keys created before the failure stay in place. No rollback runs here.
                details = "Registry write failed: " + ex.Message;
                return false;
            }

            // Verify with the exact mechanism a fresh process would use.
            int verificationHResult = ProbeLoadRegTypeLib(major, minor);

            // The HRESULT is shown as eight hex digits. For example, a not-registered result
            // appears as 0x8002801D.
            details = $"Registered HKCU\\{UserKeyPath} at subkey '{unified}', file='{olbPath}'. LoadRegTypeLib verification: 0x{verificationHResult:X8}.";
            return verificationHResult == 0;
        }

        /// <summary>
        /// Removes Outlook type library entries that this self-heal wrote earlier under HKCU\Software\Classes\TypeLib
        /// whose registered file no longer exists. Returns true when something was actually removed.
        /// </summary>
        public static bool RemoveStaleOwnRegistration()
        {
            try
            {
                var stalePath = new List<string>();

                // The first pass opens keys read-only and only collects names. Deletion happens
                // afterwards under a separately opened writable handle.
                using (RegistryKey parentKey = Registry.CurrentUser.OpenSubKey(UserKeyPath))
                {
                    if (parentKey == null)
                    {
                        return false;
                    }

                    foreach (string subKeyName in parentKey.GetSubKeyNames())
                    {
                        using (RegistryKey versionKey = parentKey.OpenSubKey(subKeyName))
                        {
                            // Version keys without the marker were created by something else. They
                            // are skipped even when their file is missing.
                            if (versionKey?.GetValue(MarkerValueName) == null)
                            {
                                continue; // not planted by this routine, never remove
                            }

                            foreach (string leaf in PlatformLeaves)
                            {
                                string path = versionKey.OpenSubKey(@"0\win" + leaf)?.GetValue(string.Empty) as string;
                                // One missing file among win64 and win32 marks the whole version
                                // key stale. break stops further leaf checks, so a name is never
                                // added twice.
                                if (!string.IsNullOrWhiteSpace(path) && !File.Exists(path.Trim().Trim('"')))
                                {
                                    stalePath.Add(subKeyName);
                                    break;
                                }
                            }
                        }
                    }
                }

                if (stalePath.Count == 0)
                {
                    return false;
                }

                using (RegistryKey parentKey = Registry.CurrentUser.OpenSubKey(UserKeyPath, writable: true))
                {
                    foreach (string subKeyName in stalePath)
                    {
                        parentKey.DeleteSubKeyTree(subKeyName, throwOnMissingSubKey: false);
                    }
                    // Once the last version key is removed and no values remain, the GUID key
                    // itself is deleted. The handle is closed first so the tree can be deleted
                    // through Registry.CurrentUser.
                    if (parentKey.SubKeyCount == 0 && parentKey.ValueCount == 0)
                    {
                        parentKey.Close();
                        Registry.CurrentUser.DeleteSubKeyTree(UserKeyPath, throwOnMissingSubKey: false);
                    }
                }

                return true;
            }
            catch
            {
                // Any exception, including one thrown after some keys were already deleted, yields
                // false. False therefore does not guarantee that nothing changed.
                return false;
            }
        }

        private static string ReadMachineRegistry(string subKeyPath)
        {
            try
            {
                // This reads HKLM\Software\Classes with the same relative path as the per-user
                // key, so the machine's description for that version is found when it exists.
                string value = Registry.LocalMachine.OpenSubKey(UserKeyPath + @"\" + subKeyPath)?.GetValue(string.Empty) as string;
                if (!string.IsNullOrWhiteSpace(value))
                {
                    return value;
                }
            }
            catch
            {
            }

            // The placeholder is returned both when the value is absent and when the read throws.
            // The repaired key therefore always gets a non-empty description.
            return "(missing)";
        }
    }
}
