using System;
using System.Data;
using System.IO;
using Renritia.Common;
using Renritia.Framework;

namespace Renritia.UI
{
    /// <summary>
    /// Keeps the copy of the user tables in the common folder (User.xml, UserSetup.xml and the
    /// BlobData layouts) from which the users are restored when the profile database is replaced.
    /// </summary>
    public class CreatePassword
    {
        /// <summary>
        /// Backup user table and user setup table
        /// </summary>
        public void BackupUserTable()
        {
            try
            {
                DataSet dsUser = ProfileManager.SelectAllFromUser();
                if (dsUser != null && dsUser.Tables.Count > 0)
                {
                    dsUser.WriteXml(Utilities.glCommonFolderLocationString + "\\User.xml");
                }

                DataSet dsSetup = ProfileManager.SelectAllFromSetup();
                if (dsSetup != null && dsSetup.Tables.Count > 0)
                {
                    dsSetup.WriteXml(Utilities.glCommonFolderLocationString + "\\UserSetup.xml");
                    if (dsSetup.Tables[0].Rows.Count > 0)
                    {
                        Directory.CreateDirectory(Utilities.glCommonFolderLocationString + "\\BlobData");
                        for (int nCount = 0; nCount < dsSetup.Tables[0].Rows.Count; nCount++)
                        {
                            int nId = Convert.ToInt16(dsSetup.Tables[0].Rows[nCount]["id"]);
                            if (!string.IsNullOrEmpty(dsSetup.Tables[0].Rows[nCount].ItemArray[1].ToString()))
                            {
                                Utilities.ByteToXml((byte[])dsSetup.Tables[0].Rows[nCount].ItemArray[1]).Save(Utilities.glCommonFolderLocationString + "\\BlobData\\" + nId.ToString() + ".xml");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
    }
}
