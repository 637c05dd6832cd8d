#!/usr/bin/env bash
# Install step of the program (run once, after the build):
#   bash install.sh [common-folder]        (default: $HOME/Renritia)
# It writes the registry key that the program reads at start (the HKLM key Program.cs names:
# ProductType, UserSharedFolderLocation; Mono keeps it in files), the program's own entry under the
# installed programs' Uninstall key of HKLM (System Information lists it), and lays out the common
# folder as on a fresh install: the folders the program uses, Database-Filter with the empty settings and
# audit databases and the default filter files, and the User.xml, UserSetup.xml and
# PrivilegeInRole.xml that the first login imports (one user, sysadmin).
# The sysadmin password (1 to 10 characters) is asked for, or taken from RENRITIA_SYSADMIN_PASSWORD.
# What is already in the common folder is kept.
set -eo pipefail
cd "$(dirname "$0")"
root="$(pwd)"

common="${1:-$HOME/Renritia}"
mkdir -p "$common"
common="$(cd "$common" && pwd)"

dataaccess="$root/005_RenritiaDataAccess/bin/Debug/net48/Renritia.DataAccess.dll"
if [ ! -f "$dataaccess" ]; then
  echo "install.sh: build first (dotnet build Renritia.sln)" >&2
  exit 1
fi

# Folders; the code writes the names of some in more than one letter case, which name one folder
# on Windows: the other spellings link to it.
for d in Database-Filter BlobData BEX Dcx Export Filter PROGRAM SETTINGS SETTINGS/APX SETTINGS/Advance TEMP; do
  mkdir -p "$common/$d"
done
for link in DCX:Dcx Settings:SETTINGS settings:SETTINGS Temp:TEMP temp:TEMP; do
  [ -e "$common/${link%%:*}" ] || ln -s "${link#*:}" "$common/${link%%:*}"
done

# Copies the files into the folder, keeping any that are already there.
copy_new() {
  local dest="$1"; shift
  for f in "$@"; do
    [ -e "$dest/$(basename "$f")" ] || cp "$f" "$dest/"
  done
}

# Default filter files.
copy_new "$common/Database-Filter" "$root"/003_RenritiaDocument/data/Database-Filter/*

password=""
if [ ! -f "$common/User.xml" ]; then
  password="${RENRITIA_SYSADMIN_PASSWORD-}"
  if [ -z "$password" ]; then
    if [ ! -t 0 ]; then
      echo "install.sh: set RENRITIA_SYSADMIN_PASSWORD, or run it in a terminal" >&2
      exit 1
    fi
    read -r -s -p "Password for sysadmin (1 to 10 characters): " password; echo
    read -r -s -p "Password again: " again; echo
    if [ "$password" != "$again" ]; then
      echo "install.sh: the passwords differ" >&2
      exit 1
    fi
  fi
  if [ -z "${password// }" ] || [ "${#password}" -gt 10 ]; then
    echo "install.sh: the password must have 1 to 10 characters" >&2
    exit 1
  fi
  copy_new "$common" "$root"/007_RenritiaUI/install/UserSetup.xml "$root"/007_RenritiaUI/install/PrivilegeInRole.xml
  # The default quick links, as the first login reads the setup records: BlobData/<id>.xml.
  for id in 1 2; do
    [ -e "$common/BlobData/$id.xml" ] || cp "$root"/007_RenritiaUI/install/DefaultToolBox.xml "$common/BlobData/$id.xml"
  done
fi

# The registry key, the databases and the sysadmin password are written by a small C# program:
# Microsoft.Win32.Registry, Mono.Data.Sqlite and the program's own Encryption.
work="$(mktemp -d)"
trap 'rm -rf "$work"' EXIT
cp "$dataaccess" "$work/"
cat > "$work/Install.cs" <<'CS'
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Microsoft.Win32;
using Mono.Data.Sqlite;

static class Install
{
    static void Main(string[] args)
    {
        string root = args[0], common = args[1];

        using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Carrier\\Application"))
        {
            key.SetValue("ProductType", "01");
            key.SetValue("UserSharedFolderLocation", common);
        }

        // The program's own entry among the installed programs (the Uninstall key), with what an
        // installer writes there: name, publisher, version, date (yyyyMMdd) and size in KB. A 64-bit
        // Windows also has the key of the 32-bit programs, which the program reads as well.
        string program = Path.Combine(root, "007_RenritiaUI/bin/Debug/net48");
        long size = 0;
        foreach (string file in Directory.GetFiles(program, "*", SearchOption.AllDirectories))
        {
            size += new FileInfo(file).Length;
        }
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\BRIROREN-View"))
        {
            key.SetValue("DisplayName", "BRIROREN-View");
            key.SetValue("Publisher", "Renritia");
            key.SetValue("DisplayVersion", AssemblyName.GetAssemblyName(Path.Combine(program, "Renritia.UI.exe")).Version.ToString());
            key.SetValue("InstallDate", DateTime.Now.ToString("yyyyMMdd"));
            key.SetValue("EstimatedSize", (int)(size / 1024), RegistryValueKind.DWord);
        }
        if (Environment.Is64BitOperatingSystem)
        {
            Registry.LocalMachine.CreateSubKey("SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall").Close();
        }

        string databases = Path.Combine(common, "Database-Filter");
        CreateDatabase(Path.Combine(databases, "Renritia.s3db"), Path.Combine(root, "005_RenritiaDataAccess/data/Renritia.sql"));
        CreateDatabase(Path.Combine(databases, "RenritiaAudits.s3db"), Path.Combine(root, "005_RenritiaDataAccess/data/RenritiaAudits.sql"));

        string password = Environment.GetEnvironmentVariable("SYSADMIN_PASSWORD");
        if (!string.IsNullOrEmpty(password))
        {
            XmlDocument users = new XmlDocument();
            users.Load(Path.Combine(root, "007_RenritiaUI/install/User.xml"));
            users.SelectSingleNode("/NewDataSet/Table[user_name='sysadmin']/password").InnerText = Renritia.Framework.Encryption.Encrypt(password);
            users.Save(Path.Combine(common, "User.xml"));
        }
    }

    static void CreateDatabase(string file, string schema)
    {
        if (File.Exists(file))
        {
            return;
        }
        using (SqliteConnection connection = new SqliteConnection("Data Source=" + file))
        {
            connection.Open();
            using (SqliteCommand command = new SqliteCommand(File.ReadAllText(schema), connection))
            {
                command.ExecuteNonQuery();
            }
        }
    }
}
CS
mcs -out:"$work/Install.exe" -r:Mono.Data.Sqlite -r:System.Data -r:System.Xml -r:"$work/Renritia.DataAccess.dll" "$work/Install.cs"
SYSADMIN_PASSWORD="$password" mono "$work/Install.exe" "$root" "$common"

echo "Installed: common folder $common"
if [ -n "$password" ]; then
  echo "First sign-in: user sysadmin, with the password given here."
fi
