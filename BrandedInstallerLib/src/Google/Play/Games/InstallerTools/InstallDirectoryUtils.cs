using Google.Play.Games.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Google.Play.Games.InstallerTools
{
    /// <summary>
    /// Provides utility methods for managing directory paths, particularly
    /// focusing on securing installation directories with appropriate
    /// permissions.
    /// </summary>
    public static class InstallDirectoryUtils
    {
        private static readonly Logger _log = Logger.ForEnclosingType();

        /// <summary>
        /// Sets default permissions for the program files installation
        /// directory at the specified path. This will create the directory if
        /// it doesn't exist. And setter default permission to the directory and
        /// all children.
        /// </summary>
        /// <param name="directoryPath">The full path to the installation
        /// directory.</param>
        /// <param name="excludedSubPaths">A list of sub-paths to exclude
        /// from permission changes. Default is null.</param>
        /// <returns>True if the operation was successful; otherwise,
        /// false.</returns>
        public static bool
        CreateAndSetCustomInstallLocationProgramFilesPermissions(
            string directoryPath, List<string> excludedSubPaths = null)
        {
            // A null list is treated as no exclusions, so every child is reset.
            if (excludedSubPaths == null)
            {
                excludedSubPaths = new List<string>();
            }

            _log.Info(
                $"Setting secure permissions for the program files folder " +
                $"'{directoryPath}',",
                $" excluding [{string.Join(", ", excludedSubPaths)}].");

            try
            {
                // The DirectoryInfo is built before the folder exists; SetAccessControl later
                // still works because CreateDirectory runs first.
                DirectoryInfo directoryInfo = new DirectoryInfo(directoryPath);

                _log.Info(
                    $"Creating directory '{directoryPath}' if it does not " +
                    $"exist.");
                // CreateDirectory does nothing if the folder already exists, so this method can be
                // rerun on an existing install.
                Directory.CreateDirectory(directoryPath);

                _log.Info(
                    $"Creating security descriptor for '{directoryPath}'.");
                DirectorySecurity security =
                    CreateProgramFilesDirectorySecurity();

                _log.Info(
                    $"Applying security settings to '{directoryPath}'.");
                // The root descriptor is written before the children are reset, so when
                // inheritance is turned back on below, the children pick up these new rules and
                // not the old ones.
                directoryInfo.SetAccessControl(security);

                // Failures on single children are logged and skipped inside the reset, so this
                // call rarely makes the whole method return false.
                ResetChildPermissionsRecursively(
                    directoryPath, excludedSubPaths);

                _log.Info(
                    $"Successfully set permissions for '{directoryPath}'.");

                return true;
            }
            catch (Exception ex) when (
                ex is UnauthorizedAccessException ||
                ex is PlatformNotSupportedException ||
                ex is IOException ||
                ex is InvalidOperationException)
            {
                // Only the four listed exception types are caught; any other exception propagates
                // to the caller.
                _log.Error($"Failed to set permissions for '{directoryPath}'. " +
                    $"Exception: {ex:full}");
                return false;
            }
        }

        /// <summary>
        /// Validates that the specified directory has secure permissions
        /// according to the defined model. This method verifies that the root
        /// directory has the expected access rules and that all child items
        /// inherit permissions, except for specified exclusions.
        /// </summary>
        /// <remarks>
        /// The method fetches the total rules of a directory explicitly and
        /// compares it with our expectation. Therefore is possible that there
        /// are other accesses not captured by the expected rules (e.g., Access
        /// to SYSTEM with Inheritance).
        /// </remarks>
        /// <param name="directoryPath">The full path to the directory.
        /// </param>
        /// <param name="excludedSubPaths">A list of sub-paths to exclude from
        /// permission checks. Default is null.</param>
        /// <returns>True if permissions are correctly set; otherwise,
        /// false.</returns>
        public static bool CheckCustomInstallLocationProgramFilesPermissions(
            string directoryPath, List<string> excludedSubPaths = null)
        {
            // A null list is treated as no exclusions, so every child must inherit.
            if (excludedSubPaths == null)
            {
                excludedSubPaths = new List<string>();
            }

            _log.Info(
                $"Checking if the permissions of the program files folder " +
                $"are secure: '{directoryPath}', ",
                $"excluding [{string.Join(", ", excludedSubPaths)}].");

            // Generally we should avoid changing directory (would cause race conditions in multithreaded test environments).
            // As this is not a test but a installer tool, this is acceptable.
            string previousDirectory = Directory.GetCurrentDirectory();

            // The current directory is captured before the try so the finally block can always
            // restore it, even on an early return.
            try
            {
                // Directory must exist to have permissions set.
                if (!Directory.Exists(directoryPath))
                {
                    _log.Warn(
                        $"Directory '{directoryPath}' does not exist.");
                    return false;
                }

                // While this runs, relative paths anywhere in the process resolve against the
                // checked folder.
                Directory.SetCurrentDirectory(directoryPath);

                _log.Info(
                    $"Current directory changed from '{previousDirectory}' ",
                    $"to: '{Directory.GetCurrentDirectory()}'.");

                DirectoryInfo directoryInfo = new DirectoryInfo(directoryPath);
                // The checks run in order: owner, protection, root rules, then children; the first
                // failure returns false.
                DirectorySecurity security = directoryInfo.GetAccessControl();

                // Check owner is Administrators.
                if (security.GetOwner(typeof(SecurityIdentifier)) !=
                    new SecurityIdentifier(
                        WellKnownSidType.BuiltinAdministratorsSid, null))
                {
                    _log.Warn("Owner is not set to Administrators group.");
                    // Owner must be exactly Administrators; an owner of SYSTEM or a single admin
                    // account also fails.
                    return false;
                }

                // Check inheritance is blocked.
                if (!security.AreAccessRulesProtected)
                {
                    _log.Warn(
                        "Access rules are not protected from inheritance.");
                    return false;
                }

                // Check specific ACL rules.
                if (!VerifyRootAccessRules(security))
                {
                    _log.Warn(
                        "Root directory does not have the expected set of " +
                        "access rules.");
                    return false;
                }

                // Check child permissions.
                if (!VerifyChildPermissionsAreInherited(
                    directoryPath, excludedSubPaths))
                {
                    // The child check logs its own warning, so none is logged here.
                    return false;
                }

                _log.Info(
                    $"Permissions check passed for '{directoryPath}'.");
                return true;
            }
            catch (Exception ex) when (
                ex is UnauthorizedAccessException ||
                ex is PlatformNotSupportedException ||
                ex is IOException ||
                ex is InvalidOperationException)
            {
                _log.Error($"Failed to check permissions for " +
                    $"'{directoryPath}'. Exception: {ex:full}");
                return false;
            }
            finally
            {
                // Runs on every exit path, including the early return for a missing folder.
                Directory.SetCurrentDirectory(previousDirectory);
                _log.Info("Current directory restored to: " +
                    $"'{Directory.GetCurrentDirectory()}'.");
            }
        }

        /// <summary>
        /// Sets default permissions for the user installation app data
        /// directory at the specified path. This will create the directory if
        /// it doesn't exist. This is meant be set for the app data directory of
        /// a user, not the entire AppData directory.
        /// </summary>
        /// <param name="directoryPath">The full path to the installation
        /// directory.</param>
        /// <returns>True if the operation was successful; otherwise,
        /// false.</returns>
        public static bool
        SetCustomInstallLocationUserAppDataFolderPermissions(
            string directoryPath)
        {
            // Unlike the program files setter, this one does not reset children, so items already
            // inside keep their own rules.
            _log.Info(
                $"Setting secure permissions for the user app data folder \'" +
                $"{directoryPath}\'.");

            try
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(directoryPath);

                _log.Info(
                    $"Creating directory '{directoryPath}' if it does not " +
                    $"exist.");
                Directory.CreateDirectory(directoryPath);

                _log.Info(
                    $"Creating security descriptor for '{directoryPath}'.");
                DirectorySecurity security =
                    CreateUserAppDataDirectorySecurity();

                _log.Info(
                    $"Applying security settings to '{directoryPath}'.");
                // The owner here is Administrators; setting it needs elevation, otherwise an
                // UnauthorizedAccessException or InvalidOperationException makes this return
                // false.
                directoryInfo.SetAccessControl(security);

                _log.Info(
                    $"Successfully set permissions for '{directoryPath}'.");

                return true;
            }
            catch (Exception ex) when (
                ex is UnauthorizedAccessException ||
                ex is PlatformNotSupportedException ||
                ex is IOException ||
                ex is InvalidOperationException ||
                ex is IdentityNotMappedException)
            {
                // IdentityNotMappedException is caught here and not in the program files setter.
                _log.Error($"Failed to set permissions for '{directoryPath}'. ",
                    $"Exception: {ex:full}");
                return false;
            }
        }

        /// <summary>
        /// Creates a DirectorySecurity object that defines access rules for
        /// program files directories.
        /// </summary>
        /// <remarks>By default we grant Local System all access to handle
        /// cleanup, Administrators all access to handle maintenance, and Users
        /// read and execute access. Inheritance is blocked and protected to
        /// prevent static analysis tools from flagging improper access.
        /// </remarks>
        /// <returns>A DirectorySecurity object with the specified access
        /// rules.</returns>
        private static DirectorySecurity CreateProgramFilesDirectorySecurity()
        {
            DirectorySecurity security = new DirectorySecurity();

            // Administrators will be owners.
            SecurityIdentifier administrators = new SecurityIdentifier(
                WellKnownSidType.BuiltinAdministratorsSid, null);
            // Setting the owner to a group usually needs elevation; without it SetAccessControl
            // throws.
            security.SetOwner(administrators);

            // Block and protect Inheritance.
            security.SetAccessRuleProtection(
                isProtected: true,
                preserveInheritance: false);

            // The rules come from the same list the check compares against, so the setter and the
            // check stay in step only while both use this method.
            foreach (var rule in GetExpectedProgramFilesAccessRules())
            {
                security.AddAccessRule(rule);
            }

            return security;
        }

        /// <summary>
        /// Creates a DirectorySecurity object that defines access rules for
        /// AppData directories.
        /// </summary>
        /// <remarks>By default we grant Local System all access to handle
        /// cleanup, Administrators all access to handle maintenance, and Users
        /// read and write access, except they do not have permission to delete
        /// files. This is because we needs to write in the software directory.
        /// Inheritance is blocked and protected to prevent static analysis
        /// tools from flagging improper access.
        /// </remarks>
        /// <returns>A DirectorySecurity object with the specified access
        /// rules.</returns>
        private static DirectorySecurity CreateUserAppDataDirectorySecurity()
        {
            DirectorySecurity security = new DirectorySecurity();

            // Administrators will be owners.
            SecurityIdentifier administrators = new SecurityIdentifier(
                WellKnownSidType.BuiltinAdministratorsSid, null);
            // The owner is the same as for the program files folder; only the access rules differ.
            security.SetOwner(administrators);

            // Block and protect Inheritance.
            security.SetAccessRuleProtection(
                isProtected: true,
                preserveInheritance: false);

            // The Users rule here has no inheritance flags, so it applies to this folder only and
            // not to new children.
            foreach (var rule in GetExpectedUserAppDataAccessRules())
            {
                security.AddAccessRule(rule);
            }

            return security;
        }

        /// <summary>
        /// Recursively resets permissions for all files and directories under
        /// a given path, excluding specified sub-paths.
        /// </summary>
        /// <param name="directoryPath">The root directory to process.
        /// </param>
        /// <param name="excludedSubPaths">Sub-paths to exclude from permission
        /// changes.</param>
        private static void ResetChildPermissionsRecursively(
            string directoryPath, List<string> excludedSubPaths)
        {
            _log.Info(
                $"Recursively resetting child permissions for '{directoryPath}'.");

            // Use a full path hashset for EXACT matching (file OR directory).
            HashSet<string> excludedPathSet = new HashSet<string>(
                excludedSubPaths.Select(
                    p => Path.Combine(directoryPath, p)),
                StringComparer.OrdinalIgnoreCase);

            // Use a stack for the traversal so that we can prune
            // directories before descending into them.
            Stack<string> pathsToProcess = new Stack<string>();
            pathsToProcess.Push(directoryPath);

            while (pathsToProcess.Count > 0)
            {
                // Traversal is depth first; order does not matter because each item is reset on
                // its own.
                string currentProcessingDirectory = pathsToProcess.Pop();

                // Process files and sub-directories in the current
                // directory.
                foreach (string file in
                    Directory.GetFiles(currentProcessingDirectory))
                {
                    // The child should not have any excluded files.
                    ResetObjectPermissionsToInherit(new FileInfo(file));
                }

                // Exclusions are checked only for directories; files are always reset even if
                // their path is listed.
                foreach (string subDirectory in
                    Directory.GetDirectories(currentProcessingDirectory))
                {
                    // If it is one of the exact target paths, skip it and its
                    // children.
                    if (excludedPathSet.Contains(subDirectory))
                    {
                        _log.Info(
                            $"Skipping excluded path: '{subDirectory}'.");
                        continue;
                    }
                    else
                    {
                        DirectoryInfo directoryToProcess =
                            new DirectoryInfo(subDirectory);
                        // The folder is reset before it is pushed, so when its own children are
                        // processed later they inherit from an already reset parent.
                        ResetObjectPermissionsToInherit(
                            directoryToProcess);
                        // Add sub-directories to the stack to be processed
                        // later.
                        pathsToProcess.Push(subDirectory);
                    }
                }
            }
        }

        /// <summary>
        /// Clears protection and all explicit rules so the item keeps only what it inherits. Errors
        /// are logged and swallowed so one locked item does not stop the walk.
        /// </summary>
        private static void ResetObjectPermissionsToInherit(
            FileSystemInfo fsInfo)
        {
            try
            {
                CommonObjectSecurity security;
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
                    // Only files and directories have a security type here; anything else is left
                    // unchanged.
                    return;
                }

                // Enable inheritance and get rid of explicit access rules.
                security.SetAccessRuleProtection(
                    isProtected: false,
                    preserveInheritance: true);
                // PurgeAccessRules is used to remove explicit
                // access rules, leaving only inherited rules in
                // place.
                // IF some rules are inherited, they will
                // remain.
                // Cast the authorization rules to FileSystemAccessRule
                // to get their identities.
                foreach (IdentityReference identityRef in
                    security.GetAccessRules(
                        includeExplicit: true, includeInherited: false,
                        targetType: typeof(SecurityIdentifier)).Cast<FileSystemAccessRule>().Select(
                            r => r.IdentityReference).
                        Distinct())
                {
                    // Purging by identity removes every explicit rule for that identity, both
                    // allow and deny.
                    security.PurgeAccessRules(identityRef);
                }

                if (fsInfo is FileInfo fileToUpdate)
                {
                    fileToUpdate.SetAccessControl((FileSecurity)security);
                }
                else if (fsInfo is DirectoryInfo dirToUpdate)
                {
                    dirToUpdate.SetAccessControl((DirectorySecurity)security);
                }
            }
            catch (Exception ex)
            {
                _log.Warn($"Could not reset permissions for " +
                    $"'{fsInfo.FullName}'. Exception: {ex:full}");
            }
        }

        /// <summary>
        /// Verifies that the given DirectorySecurity object contains the
        /// exact set of expected access rules for a program files root
        /// directory.
        /// </summary>
        private static bool VerifyRootAccessRules(
            DirectorySecurity security)
        {
            // Get the expected rules.
            List<FileSystemAccessRule> expectedRules =
                GetExpectedProgramFilesAccessRules();

            // Get the actual rules from the directory, specifically for
            // SecurityIdentifier accounts.
            AuthorizationRuleCollection actualRulesCollection =
                security.GetAccessRules(
                    includeExplicit: true, includeInherited: false,
                    targetType: typeof(SecurityIdentifier));

            // Convert to a list of FileSystemAccessRule objects.
            List<FileSystemAccessRule> actualRules =
                actualRulesCollection.Cast<FileSystemAccessRule>().ToList();

            // The comparison is an exact multiset match: an extra or a missing explicit rule fails
            // the check.
            return AreRuleCollectionsEquivalent(
                expectedRules, actualRules);
        }

        /// <summary>
        /// Retrieves the access control list (ACL) rules that define the
        /// security permissions.
        /// </summary>
        /// <remarks>By default we grant Local System all access to handle
        /// cleanup, Administrators all access to handle maintenance, and Users
        /// read and execute access.</remarks>
        /// <returns>A list of <see cref="FileSystemAccessRule"/> objects
        /// representing the program files ACL rules.</returns>
        private static List<FileSystemAccessRule>
        GetExpectedProgramFilesAccessRules()
        {
            return new List<FileSystemAccessRule>
            {
                new FileSystemAccessRule(
                    new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null),
                    FileSystemRights.FullControl,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                    PropagationFlags.None,
                    AccessControlType.Allow),

                new FileSystemAccessRule(
                    new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null),
                    FileSystemRights.FullControl,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                    PropagationFlags.None,
                    AccessControlType.Allow),

                new FileSystemAccessRule(
                    new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null),
                    FileSystemRights.ReadAndExecute,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                    PropagationFlags.None,
                    AccessControlType.Allow)
            };
        }

        /// <summary>
        /// Returns a list of expected FileSystemAccessRules for setting
        /// AppData directory permissions.
        /// </summary>
        /// <remarks>By default we grant Local System all access to handle
        /// cleanup, Administrators all access to handle maintenance, and Users
        /// read and write access, except they do not have permission
        /// to delete files. This is because we needs to write in the software
        /// directory.</remarks>
        /// <returns>A list of <see cref="FileSystemAccessRule"/> objects
        /// representing the app data ACL rules.</returns>
        private static List<FileSystemAccessRule>
        GetExpectedUserAppDataAccessRules()
        {
            // Users get read and append rights only on this folder and no delete rights; SYSTEM
            // and Administrators rules still reach children.
            return new List<FileSystemAccessRule>
            {
                new FileSystemAccessRule(
                    new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null),
                    FileSystemRights.FullControl,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                    PropagationFlags.None,
                    AccessControlType.Allow),

                new FileSystemAccessRule(
                    new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null),
                    FileSystemRights.FullControl,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                    PropagationFlags.None,
                    AccessControlType.Allow),

                // Here we technically could burry the Create file/directory
                // permissions into the user. But, it is easier to read and
                // test this way.
                new FileSystemAccessRule(
                    new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null),
                    FileSystemRights.ReadData | FileSystemRights.AppendData |
                    FileSystemRights.ReadExtendedAttributes | FileSystemRights.ReadAttributes |
                    FileSystemRights.ReadPermissions,
                    InheritanceFlags.None,
                    PropagationFlags.None,
                    AccessControlType.Allow),
            };
        }

        /// <summary>
        /// Recursively verifies that all child items inherit permissions,
        /// except for specified exclusions.
        /// </summary>
        /// <param name="directoryPath">The root directory to start the
        /// check.</param>
        /// <param name="excludedSubPaths">A list of sub-paths to exclude from
        /// the check.</param>
        /// <returns>True if all non-excluded child items inherit permissions;
        /// otherwise, false.</returns>
        private static bool VerifyChildPermissionsAreInherited(
                    string directoryPath, List<string> excludedSubPaths)
        {
            // Use the same EXACT full path hashset as reset method.
            HashSet<string> excludedPathSet = new HashSet<string>(
                excludedSubPaths.Select(
                    p => Path.Combine(directoryPath, p)),
                StringComparer.OrdinalIgnoreCase);

            // The walk mirrors the reset walk, so it checks exactly the items the reset changes,
            // except excluded directories.
            Stack<string> pathsToVerify = new Stack<string>();
            pathsToVerify.Push(directoryPath);

            while (pathsToVerify.Count > 0)
            {
                string currentProcessingDirectory = pathsToVerify.Pop();

                // Verify files.
                foreach (string file in
                    Directory.GetFiles(currentProcessingDirectory))
                {
                    FileSecurity fileSecurity = new FileInfo(file).GetAccessControl();

                    // An item passes only if it is unprotected and has no explicit rules; it can
                    // still carry rules from an excluded or protected parent.
                    if (fileSecurity.AreAccessRulesProtected
                        || fileSecurity.GetAccessRules(true, false, typeof(
                            SecurityIdentifier)).Count > 0)
                    {
                        _log.Warn(
                            $"File '{file}' has explicit or protected rules.");
                        // Stops at the first bad item, so the log names only one item.
                        return false;
                    }
                }

                // Verify sub-directories.
                foreach (string subDirectory in
                    Directory.GetDirectories(currentProcessingDirectory))
                {
                    // Excluded subfolders and all their children are skipped; files are never
                    // excluded.
                    if (excludedPathSet.Contains(subDirectory))
                    {
                        _log.Info($"Skipping excluded path during check: '{subDirectory}'.");
                        continue;
                    }

                    DirectorySecurity dirSecurity = new DirectoryInfo(subDirectory).GetAccessControl();
                    if (dirSecurity.AreAccessRulesProtected
                        || dirSecurity.GetAccessRules(true, false, typeof(
                            SecurityIdentifier)).Count > 0)
                    {
                        _log.Warn(
                            $"Directory '{subDirectory}' has explicit or protected rules.");
                        return false;
                    }

                    pathsToVerify.Push(subDirectory);
                }
            }

            return true;
        }

        /// <summary>
        /// Checks if two lists of FileSystemAccessRule objects are
        /// equivalent, regardless of their order.
        /// </summary>
        /// <returns>True if the lists are equivalent, false otherwise.
        /// </returns>
        internal static bool
        AreRuleCollectionsEquivalent(List<FileSystemAccessRule> listA,
                List<FileSystemAccessRule> listB)
        {
            // First, a quick check: if the lists don't have the same number of
            // items, they can't be equivalent.
            if (listA.Count != listB.Count)
            {
                // Different counts are rejected early; duplicates in one list must be matched by
                // duplicates in the other.
                return false;
            }

            // To compare them as sets, we iterate through one list and try to
            // find a "partner" in the other. We remove each item we find so
            // that the same rule in list B cannot be matched twice. This
            // ensures we're doing a one-to-one comparison.
            List<FileSystemAccessRule> remainingInB = new List<FileSystemAccessRule>(listB);

            foreach (var ruleA in listA)
            {
                var matchedRuleInB =
                    remainingInB.FirstOrDefault(ruleB => AreRulesEqual(ruleA, ruleB));

                // FileSystemAccessRule is a reference type, so a null result means no rule
                // matched.
                if (matchedRuleInB != null)
                {
                    // Remove uses reference equality, so this removes the exact object found, not
                    // another equal rule.
                    remainingInB.Remove(matchedRuleInB);
                }
                else
                {
                    // If we get here, it means we found a rule in list A that
                    // doesn't exist in list B. This is a definite mismatch.
                    return false;
                }
            }

            // Because we already confirmed the lists have the same number of
            // items, this final check is redundant but safe.
            return remainingInB.Count == 0;
        }

        /// <summary>
        /// Compares two FileSystemAccessRule objects for equality based on
        /// their properties.
        /// </summary>
        /// <param name="rule1">The first rule to compare.</param>
        /// <param name="rule2">The second rule to compare.</param>
        /// <returns>True if the rules are equal, false otherwise.</returns>
        private static bool AreRulesEqual(FileSystemAccessRule rule1, FileSystemAccessRule rule2)
        {
            // IdentityReference compares by value, so two SecurityIdentifier objects for the same
            // SID are equal.
            return rule1.IdentityReference == rule2.IdentityReference
                && rule1.FileSystemRights == rule2.FileSystemRights
                && rule1.AccessControlType == rule2.AccessControlType
                && rule1.InheritanceFlags == rule2.InheritanceFlags
                && rule1.PropagationFlags == rule2.PropagationFlags;
        }

    }
}
