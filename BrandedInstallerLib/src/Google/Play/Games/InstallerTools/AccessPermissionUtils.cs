/*
 * Gives an install directory a fixed Windows access list and later checks that it still has it.
 * The root gets the Administrators group as owner, loses inheritance from its parent, and carries
 * exactly three explicit allow rules: full control for LocalSystem and Administrators, and
 * read-and-execute for Users. Each rule flows to all files and subfolders. The set path creates
 * the directory, writes the root descriptor, then walks every descendant so it carries no explicit
 * rules and inherits from its parent. The check path tests the same conditions in the same order.
 * Excluded subdirectories, with their whole subtrees, are skipped by both walks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using Google.Play.Games.Logging;

namespace Google.Play.Games.InstallerTools
{
    /// <summary>
    /// Provides utilities for managing access control permissions on file system directories.
    /// </summary>
    public static class AccessPermissionUtils
    {
        private static readonly Logger _log = Logger.ForEnclosingType();

        /// <summary>
        /// Applies a standardized security descriptor to a custom installation directory.
        /// </summary>
        /// <param name="directoryPath">The full path of the directory to configure.</param>
        /// <param name="excludedSubPaths">Optional list of subdirectory paths to exclude from recursive permission changes.</param>
        /// <returns>True if the setting was successful; otherwise, false.</returns>
        public static bool SetCustomInstallLocationPermissions(string directoryPath, List<string> excludedSubPaths = null)
        {
            // Null means no exclusions, so the Join below and the HashSet built in the walk never
            // see a null list.
            excludedSubPaths = excludedSubPaths ?? new List<string>();
            _log.Info($"Setting custom permissions for '{directoryPath}',", $" excluding [{string.Join(", ", excludedSubPaths)}].");
            try
            {
                var dirInfo = new DirectoryInfo(directoryPath);
                _log.Info($"Creating directory '{directoryPath}' if it does not exist.");
                // Does nothing if the directory exists and creates any missing parents, so
                // SetAccessControl always has a real target.
                Directory.CreateDirectory(directoryPath);

                _log.Info($"Creating base directory security descriptor.");
                var security = CreateBaseDirectorySecurity();

                _log.Info($"Applying security settings to '{directoryPath}'.");
                // The root's owner and access list are replaced before the children are touched,
                // so a child switched to inheritance picks up the new rules rather than the old
                // ones.
                dirInfo.SetAccessControl(security);
                // Failures on single files or folders are logged inside the walk and don't change
                // the result, but an enumeration error while walking reaches the catch below.
                ResetChildPermissionsRecursively(directoryPath, excludedSubPaths);

                _log.Info($"Successfully set permissions for '{directoryPath}'.");
                return true;
            }
            catch (Exception ex) when (ex is UnauthorizedAccessException || ex is PlatformNotSupportedException || ex is IOException || ex is InvalidOperationException)
            {
                _log.Error($"Failed to set permissions for '{directoryPath}'. Exception: {ex}");
                return false;
            }
        }

        /// <summary>
        /// Verifies if an installation directory matches the expected security descriptor.
        /// </summary>
        /// <param name="directoryPath">The full path of the directory to check.</param>
        /// <param name="excludedSubPaths">Optional list of subdirectory paths to exclude from the check.</param>
        /// <returns>True if the permissions are valid; otherwise, false.</returns>
        public static bool CheckCustomInstallLocationPermissions(string directoryPath, List<string> excludedSubPaths = null)
        {
            excludedSubPaths = excludedSubPaths ?? new List<string>();
            _log.Info($"Checking custom permissions for '{directoryPath}', ", $"excluding [{string.Join(", ", excludedSubPaths)}].");

            // Saved before the try so the finally block can restore it on every exit, including
            // the early returns below.
            string originalDirectory = Directory.GetCurrentDirectory();
            try
            {
                if (!Directory.Exists(directoryPath))
                {
                    _log.Warn($"Directory '{directoryPath}' does not exist.");
                    // The working directory hasn't changed yet, so the finally block simply sets
                    // it back to the same value.
                    return false;
                }

                // Change directory so that the unit tests that use fake directories
                // don't unnecessarily prevent real files and directories there from
                // being deleted.
                Directory.SetCurrentDirectory(directoryPath);
                _log.Info($"Current directory changed from '{originalDirectory}' ",
                    $"to: '{Directory.GetCurrentDirectory()}'.");

                var dirInfo = new DirectoryInfo(directoryPath);
                var security = dirInfo.GetAccessControl();

                // 1. Verify Owner is Administrators group.
                var adminSid = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);
                // Compared by SID value. A descriptor with no owner yields null here, which also
                // fails the check.
                if (security.GetOwner(typeof(SecurityIdentifier)) != adminSid)
                {
                    _log.Warn($"Owner is not set to Administrators group.");
                    return false;
                }

                // 2. Verify that access rules are protected (inheritance from parent is disabled).
                if (!security.AreAccessRulesProtected)
                {
                    _log.Warn($"Access rules are not protected from inheritance.");
                    return false;
                }

                // 3. Verify root access rules: explicit rules must match exactly.
                if (!VerifyRootAccessRules(security))
                {
                    // Only explicit rules are compared, so inherited entries can't cause a
                    // mismatch; the root is required to be protected anyway.
                    _log.Warn($"Root directory does not have the expected set of access rules.");
                    return false;
                }

                // 4. Verify child permissions recursively (files and other directories).
                if (!VerifyChildPermissionsAreInherited(directoryPath, excludedSubPaths))
                {
                    // The walk logs which file or directory failed, so no further warning is
                    // written here.
                    return false;
                }

                _log.Info($"Permissions check passed for '{directoryPath}'.");
                return true;
            }
            catch (Exception ex) when (ex is UnauthorizedAccessException || ex is PlatformNotSupportedException || ex is IOException || ex is InvalidOperationException)
            {
                _log.Error($"Failed to check permissions for '{directoryPath}'. Exception: {ex}");
                return false;
            }
            finally
            {
                // Runs on uncaught exception types too, so a failed check never leaves the process
                // in the checked directory.
                Directory.SetCurrentDirectory(originalDirectory);
                _log.Info($"Current directory restored to: '{Directory.GetCurrentDirectory()}'.");
            }
        }

        /// <summary>
        /// Constructs the base DirectorySecurity for the root directory, setting the owner,
        /// disabling parent inheritance, and adding explicit access rules.
        /// </summary>
        /// <returns>A configured DirectorySecurity instance representing the base security descriptor.</returns>
        private static DirectorySecurity CreateBaseDirectorySecurity()
        {
            // Starts from an empty descriptor, so no existing entries of the directory survive
            // when it is applied.
            var security = new DirectorySecurity();
            var adminSid = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);
            security.SetOwner(adminSid);

            // Protect from parent inheritance.
            security.SetAccessRuleProtection(isProtected: true, preserveInheritance: false);

            // Uses the same list that VerifyRootAccessRules compares against, so a freshly
            // configured root passes step 3 of the check.
            foreach (var rule in GetExpectedAccessRules())
            {
                security.AddAccessRule(rule);
            }

            return security;
        }

        /// <summary>
        /// Recursively updates file and child directory permissions to inherit from their parent.
        /// </summary>
        private static void ResetChildPermissionsRecursively(string directoryPath, List<string> excludedSubPaths)
        {
            _log.Info($"Recursively resetting child permissions for '{directoryPath}'.");

            // Exclusions are taken relative to the root and compared, ignoring case, with the
            // paths the enumeration returns. For example, root "C:\Games" with "Data" gives
            // "C:\Games\Data", which matches an enumerated "C:\Games\data". A form with a trailing
            // separator or ".." won't match. An absolute entry stays as it is, because
            // Path.Combine returns it unchanged.
            var absoluteExcludedPaths = new HashSet<string>(
                excludedSubPaths.Select(p => Path.Combine(directoryPath, p)),
                StringComparer.OrdinalIgnoreCase);

            // An explicit stack walks the tree depth-first without recursion, so deep trees don't
            // use up the call stack.
            var pathsToProcess = new Stack<string>();
            pathsToProcess.Push(directoryPath);

            while (pathsToProcess.Count > 0)
            {
                var currentPath = pathsToProcess.Pop();

                // Process files:
                foreach (string file in Directory.GetFiles(currentPath))
                {
                    // Only directories are compared against the exclusions, so files directly
                    // under the root are always reset.
                    ResetObjectPermissionsToInherit(new FileInfo(file));
                }

                // Process directories:
                foreach (string subDir in Directory.GetDirectories(currentPath))
                {
                    // An excluded directory is neither reset nor pushed, so its own access list
                    // and everything below it stay untouched.
                    if (absoluteExcludedPaths.Contains(subDir))
                    {
                        _log.Info($"Skipping excluded path: '{subDir}'.");
                        continue;
                    }

                    ResetObjectPermissionsToInherit(new DirectoryInfo(subDir));
                    // Reset before it is pushed, so when its children are reset later, the parent
                    // they inherit from already inherits from the root.
                    pathsToProcess.Push(subDir);
                }
            }
        }

        /// <summary>
        /// Applies inheritance from parent and purges all explicitly defined rules on a file or directory.
        /// </summary>
        private static void ResetObjectPermissionsToInherit(FileSystemInfo fsInfo)
        {
            try
            {
                CommonObjectSecurity security;

                // Any other FileSystemInfo subtype is left unchanged.
                if (fsInfo is FileInfo fileInfo)
                {
                    security = fileInfo.GetAccessControl();
                }
                else if (fsInfo is DirectoryInfo dirInfo)
                {
                    security = dirInfo.GetAccessControl();
                }
                else
                {
                    return;
                }

                // Restore inheritance from parent:
                security.SetAccessRuleProtection(isProtected: false, preserveInheritance: true);

                // Read as SIDs, and Distinct ensures each identity is purged only once. Only
                // explicit rules are listed, so inherited entries are not targeted.
                var identities = security.GetAccessRules(includeExplicit: true, includeInherited: false, typeof(SecurityIdentifier))
                    .Cast<FileSystemAccessRule>()
                    .Select(r => r.IdentityReference)
                    .Distinct();

                // Remove all explicit rules.
                foreach (var identity in identities)
                {
                    security.PurgeAccessRules(identity);
                }

                // Reapply:
                if (fsInfo is FileInfo fileToUpdate)
                {
                    // The cast matches the security type read earlier from this same FileInfo.
                    fileToUpdate.SetAccessControl((FileSecurity)security);
                }
                else if (fsInfo is DirectoryInfo dirToUpdate)
                {
                    dirToUpdate.SetAccessControl((DirectorySecurity)security);
                }
            }
            catch (Exception ex)
            {
                // Any failure on one object is only logged and the walk goes on with the rest, so
                // the public setter may still report success.
                _log.Warn($"Could not reset permissions for '{fsInfo.FullName}'. Exception: {ex.Message}");
            }
        }

        /// <summary>
        /// Verifies that the root access list precisely matches the three expected SecurityIdentifier and FileSystemAccessRule combinations.
        /// </summary>
        private static bool VerifyRootAccessRules(DirectorySecurity security)
        {
            List<FileSystemAccessRule> expected = GetExpectedAccessRules();
            // Requesting SecurityIdentifier returns identities as SIDs, so they can be compared by
            // value with the SIDs in the expected rules instead of with account names.
            var rules = security.GetAccessRules(includeExplicit: true, includeInherited: false, typeof(SecurityIdentifier));
            var actual = rules.Cast<FileSystemAccessRule>().ToList();
            return AreRuleCollectionsEquivalent(expected, actual);
        }

        /// <summary>
        /// Returns the list of 3 required standard FileSystemAccessRules.
        /// </summary>
        internal static List<FileSystemAccessRule> GetExpectedAccessRules()
        {
            // Shared by both the set path and the check path, so editing this list changes what is
            // applied and what is accepted. A new set of rule objects is built on each call, and
            // matching is by field values, not by reference.
            var adminSid = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);

            // ObjectInherit plus ContainerInherit with PropagationFlags.None makes each rule apply
            // to the root and flow to files and subfolders at every depth.
            return new List<FileSystemAccessRule>
            {
                new FileSystemAccessRule(
                    new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null),
                    FileSystemRights.FullControl,
                    InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit,
                    PropagationFlags.None,
                    AccessControlType.Allow),
                new FileSystemAccessRule(
                    adminSid,
                    FileSystemRights.FullControl,
                    InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit,
                    PropagationFlags.None,
                    AccessControlType.Allow),
                new FileSystemAccessRule(
                    new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null),
                    FileSystemRights.ReadAndExecute,
                    InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit,
                    PropagationFlags.None,
                    AccessControlType.Allow)
            };
        }

        /// <summary>
        /// Recurses child directory and file security settings, asserting they are all protected=false and contain 0 explicit rules.
        /// </summary>
        private static bool VerifyChildPermissionsAreInherited(string directoryPath, List<string> excludedSubPaths)
        {
            // Same exclusion matching as the reset walk, so a subtree skipped when setting is also
            // skipped when checking.
            var absoluteExcludedPaths = new HashSet<string>(
                excludedSubPaths.Select(p => Path.Combine(directoryPath, p)),
                StringComparer.OrdinalIgnoreCase);

            var pathsToVerify = new Stack<string>();
            pathsToVerify.Push(directoryPath);

            while (pathsToVerify.Count > 0)
            {
                var currentPath = pathsToVerify.Pop();

                // Verify files:
                foreach (string file in Directory.GetFiles(currentPath))
                {
                    var fileSec = new FileInfo(file).GetAccessControl();
                    // Inherited rules are allowed. Any explicit rule, or a file that blocks
                    // inheritance, fails the whole check at once.
                    if (fileSec.AreAccessRulesProtected || fileSec.GetAccessRules(true, false, typeof(SecurityIdentifier)).Count > 0)
                    {
                        _log.Warn($"File '{file}' has explicit or protected rules.");
                        return false;
                    }
                }

                // Verify subdirectories:
                foreach (string subDir in Directory.GetDirectories(currentPath))
                {
                    if (absoluteExcludedPaths.Contains(subDir))
                    {
                        _log.Info($"Skipping excluded path during check: '{subDir}'.");
                        continue;
                    }

                    var subDirSec = new DirectoryInfo(subDir).GetAccessControl();
                    if (subDirSec.AreAccessRulesProtected || subDirSec.GetAccessRules(true, false, typeof(SecurityIdentifier)).Count > 0)
                    {
                        _log.Warn($"Directory '{subDir}' has explicit or protected rules.");
                        return false;
                    }
                    // Descended into only after the directory itself passes.
                    pathsToVerify.Push(subDir);
                }
            }

            // Also reached when the root has no files or subdirectories.
            return true;
        }
        
        /// <summary>
        /// Treats both lists as multisets: each rule in listA must pair with a distinct, equal rule
        /// in listB, whatever their order.
        /// </summary>
        internal static bool AreRuleCollectionsEquivalent(List<FileSystemAccessRule> listA, List<FileSystemAccessRule> listB)
        {
            // Unequal counts fail at once, before any rules are paired.
            if (listA.Count != listB.Count)    
                return false;

            // Works on a copy so the caller's listB is not modified. Removing each matched rule
            // forces one-to-one pairing. For example, A = [x, x, y] and B = [x, y, y]: the first x
            // takes B's x, the second x finds nothing, and the result is false.
            var remainingInB = new List<FileSystemAccessRule>(listB);
            foreach (var matchedRuleInB in listA.Select(ruleA => 
                         remainingInB.FirstOrDefault(ruleB => AreRulesEqual(ruleA, ruleB))))
            {
                // FirstOrDefault gives null when no remaining rule matches, which ends the
                // comparison with false.
                if (matchedRuleInB != null)
                    remainingInB.Remove(matchedRuleInB);
                else
                    return false;
            }

            // Counts were equal and every rule in listA removed one rule, so an empty remainder
            // confirms the match.
            return remainingInB.Count == 0;
        }
        
        /// <summary>
        /// Every field must match exactly; for example, a rule whose rights are a superset of the
        /// expected rights doesn't count as equal. Identities are compared by value through the
        /// IdentityReference equality operator.
        /// </summary>
        private static bool AreRulesEqual(FileSystemAccessRule rule1, FileSystemAccessRule rule2)
        {
            return rule1.IdentityReference == rule2.IdentityReference &&
                   rule1.FileSystemRights == rule2.FileSystemRights &&
                   rule1.AccessControlType == rule2.AccessControlType &&
                   rule1.InheritanceFlags == rule2.InheritanceFlags &&
                   rule1.PropagationFlags == rule2.PropagationFlags;
        }
    }
}
