/*
 * Installs or removes a Windows Installer patch for the products listed in the patch manifest.
 * Install first resolves the manifest's target products, applying conditional mutations and
 * dropping disabled entries. It then hands a temporary file path to the extraction step and runs
 * msiexec once for each installed product whose code, version, language and upgrade code match,
 * rewriting the package's summary information before each run. Exit codes are combined so that a
 * restart-required result survives while any other failure stops the loop. On a restart-required
 * result in non-quiet mode, the user is asked whether to restart, and Windows is restarted after
 * the shutdown privilege is enabled.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.IO;
using System.IO.IsolatedStorage;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Reflection;
using Microsoft.Win32;
using Microsoft.WindowsInstaller;
using Microsoft.Cab;
using System.Windows.Forms;

namespace Microsoft.DDPatch
{
    class PatchInstallation
    {
        // CONSTANTS

        private const int MSIMSG_REBOOT_PROMPT = 1703;
        /// <summary>
        /// Success-but-restart-pending exit code; ApplyPatchToInstalledProducts counts it as
        /// success but remembers it, and Install uses it to decide whether to offer a restart.
        /// </summary>
        private const int ERROR_SUCCESS_REBOOT_REQUIRED = 3010;

        /// <summary>
        /// ExitWindowsEx flag used by RestartWindows; the two reason codes below are combined with
        /// OR and passed as its reason.
        /// </summary>
        private const uint EWX_REBOOT = 0x00000002;
        private const uint SHTDN_REASON_MAJOR_APPLICATION = 0x00040000;
        private const uint SHTDN_REASON_MINOR_MAINTENANCE = 0x00000001;

        /// <summary>
        /// Access rights and privilege values RestartWindows needs to enable the shutdown privilege
        /// on its own process token before asking for a restart.
        /// </summary>
        private const uint TOKEN_ADJUST_PRIVILEGES = 0x00000020;
        private const uint TOKEN_QUERY = 0x00000008;
        private const string SE_SHUTDOWN_NAME = "SeShutdownPrivilege";
        private const uint SE_PRIVILEGE_ENABLED = 0x00000002;


        // WIN32

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool ExitWindowsEx(uint flags, uint reason);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool OpenProcessToken(
            IntPtr processHandle, uint desiredAccess, out IntPtr tokenHandle);
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LookupPrivilegeValue(
            string systemName, string name, out Int64 luid);
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool AdjustTokenPrivileges(IntPtr tokenHandle, bool disableAllPrivileges,
            ref OneTokenPrivilege newState, uint bufferLength, IntPtr previousState, uint returnLength);

        /// <summary>
        /// Mirrors a native token-privileges block holding exactly one entry. Pack = 1 puts the
        /// 64-bit LUID at offset 4, directly after Count, as the native layout expects; default
        /// packing would move it to offset 8.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        struct OneTokenPrivilege
        {
            public uint Count;
            public Int64 Luid;
            public uint Attributes;
        }

        private PatchInstallation()
        {
        }

        /// <summary>
        /// Returns the combined msiexec exit code from ApplyPatchToInstalledProducts. Exceptions
        /// from resolving targets or extraction propagate, but only after the temporary file is
        /// deleted.
        /// </summary>
        public static int Install(bool quiet, string logfile)
        {
            // GetTempFileName creates an empty, uniquely named file that then receives the
            // package; the finally block removes it whether patching succeeds or throws.
            string extractedMsp = Path.GetTempFileName();
            string lastPatchedProduct = "";
            int status;

            try
            {
                // get classified list of target products

                TargetProduct[] targetProducts = GetTargetProducts();

                // extract patch file

                PatchExtraction.ExtractPatch(extractedMsp, targetProducts);

                // patch products

                status = ApplyPatchToInstalledProducts(
                    extractedMsp, targetProducts, quiet, logfile, out lastPatchedProduct);
            }
            finally
            {
                File.Delete(extractedMsp);
            }

            // offer reboot unless installing quietly

            if (status == ERROR_SUCCESS_REBOOT_REQUIRED && !quiet)
            {
                // Field 1 is left empty and field 2 carries the last patched product's name into
                // the prompt text; the same name is used as the dialog caption.
                string message = GetMsiMessage(MSIMSG_REBOOT_PROMPT, "", lastPatchedProduct);
                if (MessageBox.Show(null, message, lastPatchedProduct,
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    RestartWindows();
                }
            }

            return status;
        }

        /// <summary>
        /// Every installed product is compared against each target product, and the same package
        /// file is rewritten and run for each match. Example: runs returning 3010 then 0 give 3010,
        /// while a run returning any other nonzero code stops all patching and that code is
        /// returned.
        /// </summary>
        private static int ApplyPatchToInstalledProducts(
            string mspFile, TargetProduct[] targetProducts, bool quiet, string logfile,
            out string lastPatchedProductName)
        {
            lastPatchedProductName = "";

            bool patchedAtLeastOneProduct = false;
            bool restartRequired = false;
            int status_total = 0;

            foreach (TargetProduct targetProduct in targetProducts)
            {
                // apply to installed instance of target product

                foreach (string product in Installer.Products)
                {
                    if (product != targetProduct.ProductCode)
                        continue;
                    if (!ValidateTargetProductVersion(product, targetProduct.Version))
                        continue;
                    if (!ValidateTargetProductLanguage(product, targetProduct.Language))
                        continue;
                    if (!ValidateTargetProductUpgradeCode(product, targetProduct.UpgradeCode))
                        continue;

                    // Only the most recent match is kept, so the prompt in Install names the last
                    // product patched.
                    lastPatchedProductName = Installer.ProductInfo(product, InstallProperty.ProductName);

                    patchedAtLeastOneProduct = true;

                    // modify summary information

                    using (SummaryInfo SI = Installer.SummaryInformation(mspFile, 2))
                    {
                        // The summary stream was opened for at most two property updates. For a
                        // patch, Revision Number holds the patch code followed by the codes of the
                        // patches it replaces, and Template lists the product codes it targets.
                        // Setting Template to this one product limits the run to it. Because the
                        // file is rewritten in place, each later product starts from the previous
                        // pass's revision list.
                        SI.RevisionNumber = FindUnpatchGuids(product, SI.RevisionNumber);
                        SI.Template = product;
                        // Persist writes the changes to the file so msiexec reads the updated
                        // values.
                        SI.Persist();
                    }

                    // apply patch to installed product

                    int status = ApplyPatch(mspFile, quiet, logfile);
                    // A restart-required result counts as success so the loops keep going;
                    // restartRequired restores it at the end.
                    if (status == ERROR_SUCCESS_REBOOT_REQUIRED)
                    {
                        restartRequired = true;
                        status = 0;
                    }
                    // Any other nonzero code becomes the result, and the products after it are not
                    // touched.
                    if (status != 0)
                    {
                        status_total = status;
                        break;
                    }
                }

                // Leaves the outer loop as well, so no further target products are processed.
                if (status_total != 0)
                {
                    break;
                }
            }

            if (status_total == 0)
            {
                if (restartRequired)
                    status_total = ERROR_SUCCESS_REBOOT_REQUIRED;

                // If nothing matched, the package is run once unchanged and its code is returned;
                // lastPatchedProductName then stays empty.
                if (!patchedAtLeastOneProduct)
                    status_total = ApplyPatch(mspFile, quiet, logfile);
            }

            return status_total;
        }

        /// <summary>
        /// Adds to the replaced-patch list every patch already applied to the product whose cached
        /// package's Comments mention "uninstall", and returns the extended list.
        /// </summary>
        private static string FindUnpatchGuids(string productCode, string replaceGuidList)
        {
            foreach (string patch in Installer.Patches(productCode))
            {
                // A plain substring test, so a code already anywhere in the list, including one
                // added on an earlier pass, is not appended again.
                if (replaceGuidList.IndexOf(patch) >= 0)
                    continue;

                // The cached local copy of the installed patch is opened with zero updates, only
                // to read its Comments.
                string localPackage = Installer.PatchInfo(patch, InstallProperty.LocalPackage);
                using (SummaryInfo SI = Installer.SummaryInformation(localPackage, 0))
                {
                    if (SI.Comments.ToLower(CultureInfo.InvariantCulture).IndexOf("uninstall") >= 0)
                        replaceGuidList += patch;
                }
            }

            return replaceGuidList;
        }


        // classify products according to <Mutation> info in manifest

        private static TargetProduct[] GetTargetProducts()
        {
            // Entries are mutated in place, so the manifest's own objects keep the new values.
            // Entries whose Disabled is exactly "True" (Boolean.TrueString, case-sensitive) are
            // left out, and the rest keep manifest order.
            ArrayList result = new ArrayList();

            foreach (TargetProduct TP in PatchExec.Manifest.TargetProducts)
            {
                ModifyTargetInfo(TP);

                if(TP.Disabled != Boolean.TrueString)
                {
                  result.Add(TP);
                }
            }

            return (TargetProduct[])result.ToArray(typeof(TargetProduct));
        }

        /// <summary>
        /// Applies each mutation whose conditions all hold for this product, overwriting the named
        /// field with the mutation's Value.
        /// </summary>
        private static void ModifyTargetInfo(TargetProduct targetProduct)
        {
            // evaluate mutation conditions and apply matching mutations

            if (targetProduct.Mutations != null)
            {
                foreach (TargetProductMutation mutation in targetProduct.Mutations)
                {
                    // A mutation with no Condition elements is never applied.
                    if (mutation.Conditions != null)
                    {
                        bool ok = true;

                        try
                        {
                            // The loop stops at the first condition that returns false.
                            for (int i = 0; i < mutation.Conditions.Length && ok; i++)
                            {
                                string cond = mutation.Conditions[i];
                                // A condition has the form "Type:Data" and is split only at the
                                // first colon. For example, "DbRowExists: Property, Foo" yields
                                // type "DbRowExists" and data "Property, Foo". Without a colon,
                                // condSplit[1] throws and the catch rejects the mutation.
                                string[] condSplit = cond.Split(new char[]{':'}, 2);

                                ok = CheckMutationCondition(
                                    targetProduct.ProductCode,
                                    condSplit[0].Trim(), condSplit[1].Trim());
                            }
                        }
                        catch (Exception)
                        {
                            ok = false;				// Something went wrong with condition parsing, so reject the mutation.
                        }

                        if (ok)
                        {
                            // Mutations run in manifest order, so a later matching mutation of the
                            // same field wins; a Field not listed here is ignored.
                            switch (mutation.Field)
                            {
                                case "Version":
                                    targetProduct.Version = mutation.Value;
                                    break;
                                case "Language":
                                    targetProduct.Language = mutation.Value;
                                    break;
                                case "UpgradeCode":
                                    targetProduct.UpgradeCode = mutation.Value;
                                    break;
                                case "Disabled":
                                    targetProduct.Disabled = mutation.Value;
                                    break;
                                case "Transform":
                                    targetProduct.Transform = mutation.Value;
                                    break;
                            }
                        }
                    }
                }
            }
        }

        private static bool ValidateTargetProductVersion(string productCode, string targetVersion)
        {
            // check product's current version

            if (targetVersion == null || targetVersion == "")
                // don't verify version
                return true;

            string productVersion = Installer.ProductInfo(
                productCode, InstallProperty.VersionString);
            // A product with no version string never matches.
            if (productVersion == null)
                return false;

            Version productVersionMinMaj = new Version(productVersion);
            // Version needs at least two fields, so a target of one field gets ".0", which is not
            // compared.
            Version targetVersionMinMaj = new Version(targetVersion.IndexOf('.') < 0 ? targetVersion + ".0" : targetVersion);

            // The count of dot-separated fields in the target decides how many parts are compared;
            // Revision is never compared.
            int targetVersionFieldCount = targetVersion.Split('.').Length;

            if (targetVersionFieldCount > 0 &&
                productVersionMinMaj.Major != targetVersionMinMaj.Major)
                // product's major version does not match target's
                return false;

            if (targetVersionFieldCount>1 &&
                productVersionMinMaj.Minor != targetVersionMinMaj.Minor)
                // product's minor version does not match target's
                return false;

            if(targetVersionFieldCount>2 &&
                productVersionMinMaj.Build != targetVersionMinMaj.Build)
                // product's build version does not match target's
                return false;

            return true;
        }

        /// <summary>
        /// Exact text comparison of the installer's language value, so "1033" matches only "1033".
        /// </summary>
        private static bool ValidateTargetProductLanguage(
            string productCode, string targetLanguage)
        {
            // check product's current language

            if (targetLanguage == null || targetLanguage == "")
                // don't verify language
                return true;

            string productLanguage = Installer.ProductInfo(
                productCode, InstallProperty.Language);
            if (productLanguage != targetLanguage)
                // product's language does not match target's
                return false;

            return true;
        }

        /// <summary>
        /// Reads UpgradeCode from the Property table of the product's cached package and compares
        /// it as exact text, so letter case and braces must match.
        /// </summary>
        private static bool ValidateTargetProductUpgradeCode(
            string productCode, string targetUpgradeCode)
        {
            // check product's current upgrade code

            if (targetUpgradeCode == null || targetUpgradeCode == "")
                // don't verify upgrade code
                return true;

            string localPackage = Installer.ProductInfo(
                productCode, InstallProperty.LocalPackage);
            if (localPackage == null)
                return false;

            // open MSI database in read-only mode

            using (Database productDatabase = Installer.OpenDatabase(
                localPackage, DatabaseOpenMode.ReadOnly))
            {
                // look for property value in database

                string productUpgradeCode = (string)productDatabase.ExecuteScalar(
                    "SELECT `Value` FROM `Property` WHERE `Property` = 'UpgradeCode'");

                if (productUpgradeCode != targetUpgradeCode)
                    // product's upgrade code does not match target's
                    return false;
            }

            return true;
        }

        /// <summary>
        /// "DbRowExists" is handled here directly. Any other type is taken as an assembly name
        /// whose entry point decides the condition.
        /// </summary>
        private static bool CheckMutationCondition(string productCode, string condType, string condData)
        {
            switch (condType)
            {
                case "DbRowExists":
                    return CheckDbRowExistsCondition(productCode, condData);
            }

            // not a built-in condition; evaluate as assembly load operation

            Assembly assy;
            try
            {
                // A failed load makes the condition false rather than throwing.
                assy = Assembly.Load(condType);
            }
            catch (Exception)
            {
                assy = null;
            }

            if (assy == null)
                return false;

            MethodInfo ep = assy.EntryPoint;
            // The entry point gets productCode and condData as its two arguments, and its result
            // is converted to bool. Exceptions here reach the catch in ModifyTargetInfo and reject
            // the mutation.
            return Convert.ToBoolean(ep.Invoke(null, new object[] { productCode, condData }));
        }

        private static bool CheckDbRowExistsCondition(string productCode, string condData)
        {
            string tableName;
            string keyValue;

            // Data is "Table, Key", split at the first comma and trimmed; a missing comma throws,
            // and the caller rejects the mutation.
            string[] condSplit = condData.Split(new char[] { ',' }, 2);
            tableName = condSplit[0].Trim();
            keyValue = condSplit[1].Trim();

            string localPackage = Installer.ProductInfo(
                productCode, InstallProperty.LocalPackage);
            if (localPackage == null)
                return false;

            // open MSI database in read-only mode

            using (Database productDatabase = Installer.OpenDatabase(
                localPackage, DatabaseOpenMode.ReadOnly))
            {
                // see if specified row actually exists

                return productDatabase.RowExists(tableName, keyValue);
            }
        }

        /// <summary>
        /// Example: a quiet run with a log file builds /p "x.tmp" /qn /l*v "log.txt"
        /// REBOOT=ReallySuppress. Without quiet or a log, only /p and REBOOT remain.
        /// </summary>
        private static int ApplyPatch(string mspFile, bool quiet, string logfile)
        {
            string msiPath = Path.Combine(Environment.SystemDirectory, "msiexec.exe");
            string command = string.Format(CultureInfo.InvariantCulture,
                "/p \"{0}\"", mspFile);
            if (quiet)
                command += " /qn";
            if (logfile != null && logfile.Length > 0)
                command += String.Format(" /l*v \"{0}\"", logfile);
            // Stops msiexec from restarting on its own, so a restart-required code comes back and
            // Install decides what to do.
            command += " REBOOT=ReallySuppress";

            ProcessStartInfo psi = new ProcessStartInfo(msiPath);
            psi.Arguments = command;
            psi.UseShellExecute = false;
            psi.WindowStyle = ProcessWindowStyle.Hidden;

            Process process = Process.Start(psi);
            // Blocks until msiexec exits, so runs never overlap and the exit code is final.
            process.WaitForExit();

            return process.ExitCode;
        }

        /// <summary>
        /// Puts the installer's message text in field 0 as the template and the given values from
        /// field 1 on, then takes the record's text form.
        /// </summary>
        private static string GetMsiMessage(int msgId, params string[] fields)
        {
            string message = Installer.GetErrorMessage(msgId);

            using (Record record = new Record(1 + fields.Length))
            {
                record[0] = message;
                for (int i = 0; i < fields.Length; i++)
                    record[i + 1] = fields[i];

                message = record.ToString();
            }

            // Installer formatted text writes literal brackets as [\[] and [\]]; these are turned
            // back into plain brackets for display.
            message = message.Replace("[\\[]", "[");
            message = message.Replace("[\\]]", "]");

            return message;
        }

        // OS HELPERS

        static void RestartWindows()
        {
            // if on NT-based platform enable SE_SHUTDOWN_NAME privilege first

            if(Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // Failures in opening the token, looking up the privilege or adjusting it are
                // ignored; ExitWindowsEx is called regardless.
                IntPtr token;
                if(OpenProcessToken(Process.GetCurrentProcess().Handle,
                    TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, out token))
                {
                    OneTokenPrivilege otp = new OneTokenPrivilege();
                    otp.Count = 1;
                    otp.Attributes = SE_PRIVILEGE_ENABLED;

                    if (LookupPrivilegeValue(null, SE_SHUTDOWN_NAME, out otp.Luid))
                        AdjustTokenPrivileges(token, false, ref otp, 0, IntPtr.Zero, 0);
                }
            }

            ExitWindowsEx(EWX_REBOOT, SHTDN_REASON_MAJOR_APPLICATION |
                SHTDN_REASON_MINOR_MAINTENANCE);
        }


        // uninstall

        public static int Uninstall(bool quiet, string logfile)
        {
            // Returns -1 unless the manifest is uninstallable, a key named after PatchId exists
            // under the machine's Uninstall key, and that key holds an UninstallString; otherwise
            // returns that command's exit code.
            if (PatchExec.Manifest.Uninstallable)
            {
                // open patch uninstall key in registry

                string subKeyName = string.Format(
                    "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{0}",
                    PatchExec.Manifest.PatchId);

                // Opened without write access; only one value is read.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(
                    subKeyName, false))
                {
                    if (key != null)  // If the key wasn't found, we can't uninstall it.
                    {
                        // read uninstall string

                        string uninstallCmd = (string)key.GetValue("UninstallString");
                        if (uninstallCmd != null)
                        {
                            // split executable from command line

                            uninstallCmd = uninstallCmd.Trim();
                            // A quoted command splits just after its closing quote; otherwise it
                            // splits at the first space. Example: "msiexec /x A" gives split 7,
                            // file "msiexec" and arguments "/x A". A quoted file name loses its quotes.
                            int split = uninstallCmd.StartsWith("\"") ?
                                uninstallCmd.IndexOf("\"", 1) + 1 :
                                uninstallCmd.IndexOf(" ");

                            ProcessStartInfo psi = new ProcessStartInfo(
                                split > 0 ?
                                    uninstallCmd.Substring(0, split).Trim('"') :
                                    uninstallCmd);

                            // The character at split is the separator, so arguments start one past
                            // it; a command with no separator has no arguments.
                            if (split > 0 && split + 1 < uninstallCmd.Length)
                                psi.Arguments = uninstallCmd.Substring(split + 1);

                            // The file-name test is case-insensitive, so "HotFix.exe" also gets
                            // /q.
                            if (quiet && psi.FileName.ToLower(CultureInfo.InvariantCulture).IndexOf("hotfix") >= 0)
                            {
                                // add /q for quiet hotfix uninstall
                                psi.Arguments = "/q " + psi.Arguments;
                            }

                            psi.UseShellExecute = false;
                            psi.WindowStyle = ProcessWindowStyle.Hidden;

                            Process process = Process.Start(psi);
                            // Waits so the returned exit code belongs to the finished uninstall.
                            process.WaitForExit();

                            return process.ExitCode;
                        }
                    }
                }
            }

            // no uninstall string found
            return -1;
        }


        public static int AdminInstall(string adminPath, bool quiet, string logfile)
        {
            Console.Out.WriteLine("Admin mode not yet implemented.");
            return -1;
        }
    }
}
