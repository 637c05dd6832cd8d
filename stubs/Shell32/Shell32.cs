// Stand-in for Shell32 (the Windows shell's COM objects Shell, Folder, FolderItem), written from
// OfflineStorageDeviceOperations.USBMicroProgram.cs in 007_RenritiaUI. As the shell does, it shows a zip file
// as a folder: NameSpace opens a directory or a zip archive, Items lists its top-level entries,
// and CopyHere copies an item (a folder with all it holds, or a file) into the folder for real,
// extracting it when it comes from an archive. Copies overwrite without asking.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace Shell32
{
    public class Shell
    {
        /// <summary>The folder at the path (a directory or a zip file), or null if there is none.</summary>
        public Folder NameSpace(object vDir)
        {
            string path = Convert.ToString(vDir);
            if (Directory.Exists(path))
            {
                return new Folder(path, false);
            }
            if (File.Exists(path))
            {
                return new Folder(path, true);
            }
            return null;
        }
    }

    public class Folder
    {
        private readonly string path;
        private readonly bool isArchive;

        internal Folder(string path, bool isArchive)
        {
            this.path = path;
            this.isArchive = isArchive;
        }

        /// <summary>The items at the top level of the folder.</summary>
        public FolderItems Items()
        {
            var items = new List<FolderItem>();
            if (!isArchive)
            {
                foreach (var directory in Directory.GetDirectories(path))
                {
                    items.Add(new FolderItem(directory, true, null, null));
                }
                foreach (var file in Directory.GetFiles(path))
                {
                    items.Add(new FolderItem(file, false, null, null));
                }
                return new FolderItems(items);
            }
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            ZipArchive archive;
            try
            {
                archive = ZipFile.OpenRead(path);
            }
            catch (InvalidDataException)
            {
                // Like the shell, a file that is no readable archive shows as an empty folder.
                return new FolderItems(items);
            }
            using (archive)
            {
                foreach (var entry in archive.Entries)
                {
                    string name = entry.FullName.Replace('\\', '/').TrimStart('/');
                    if (name.Length == 0)
                    {
                        continue;
                    }
                    int slash = name.IndexOf('/');
                    bool folder = slash >= 0;
                    string top = folder ? name.Substring(0, slash) : name;
                    if (seen.Add(top))
                    {
                        items.Add(new FolderItem(Path.Combine(path, top), folder, path, top));
                    }
                }
            }
            return new FolderItems(items);
        }

        /// <summary>Copies an item (or the file or directory at a path) into this folder.</summary>
        public void CopyHere(object vItem, object vOptions)
        {
            if (isArchive)
            {
                throw new NotSupportedException("Copying into a zip archive is not supported.");
            }
            var item = vItem as FolderItem;
            if (item == null)
            {
                string source = Convert.ToString(vItem);
                item = new FolderItem(source, Directory.Exists(source), null, null);
            }
            if (item.ArchivePath != null)
            {
                ExtractFromArchive(item);
            }
            else if (item.IsFolder)
            {
                CopyDirectory(item.Path, System.IO.Path.Combine(path, item.Name));
            }
            else
            {
                File.Copy(item.Path, System.IO.Path.Combine(path, item.Name), true);
            }
        }

        private void ExtractFromArchive(FolderItem item)
        {
            string prefix = item.EntryName + "/";
            using (var archive = ZipFile.OpenRead(item.ArchivePath))
            {
                foreach (var entry in archive.Entries)
                {
                    string name = entry.FullName.Replace('\\', '/').TrimStart('/');
                    if (!(item.IsFolder ? name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) : string.Equals(name, item.EntryName, StringComparison.OrdinalIgnoreCase)))
                    {
                        continue;
                    }
                    string target = System.IO.Path.Combine(path, name.Replace('/', System.IO.Path.DirectorySeparatorChar));
                    if (name.EndsWith("/"))
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    Directory.CreateDirectory(System.IO.Path.GetDirectoryName(target));
                    entry.ExtractToFile(target, true);
                }
            }
            if (item.IsFolder)
            {
                Directory.CreateDirectory(System.IO.Path.Combine(path, item.EntryName));
            }
        }

        private static void CopyDirectory(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (var file in Directory.GetFiles(source))
            {
                File.Copy(file, System.IO.Path.Combine(target, System.IO.Path.GetFileName(file)), true);
            }
            foreach (var directory in Directory.GetDirectories(source))
            {
                CopyDirectory(directory, System.IO.Path.Combine(target, System.IO.Path.GetFileName(directory)));
            }
        }
    }

    public class FolderItems : IEnumerable
    {
        private readonly List<FolderItem> items;

        internal FolderItems(List<FolderItem> items)
        {
            this.items = items;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class FolderItem
    {
        internal FolderItem(string path, bool isFolder, string archivePath, string entryName)
        {
            Path = path;
            IsFolder = isFolder;
            ArchivePath = archivePath;
            EntryName = entryName;
        }

        public string Path { get; private set; }

        public string Name
        {
            get { return System.IO.Path.GetFileName(Path); }
        }

        public bool IsFolder { get; private set; }

        internal string ArchivePath { get; private set; }

        internal string EntryName { get; private set; }
    }
}
