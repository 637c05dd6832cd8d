using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
namespace Renritia.Common
{
    /// <summary>
    /// User defined Exception class for Invalid model exception. 
    /// It is being serialized/deserialized when application exit.
    /// </summary>
    [Serializable()]
    [SecurityPermissionAttribute(SecurityAction.LinkDemand, Unrestricted = true)]
    [EnvironmentPermission(SecurityAction.LinkDemand, Read = "PATH")]
    public class BRIRORENViewInvalidModelException:ApplicationException
    {
        private string modelName;

        private string message;

        private string filename;

        private string errorreproducingsteps;

        private string datetime;

        private string miscdata;

        private string screenshotfilename;

        private MethodInfo target;

        private Exception exception;
        
        private MemoryStream filestream;

        private MemoryStream screenshotStream;
        /// <summary>
        /// Get and Set the Exception occured in the Renritia Application.
        /// </summary>
        public Exception Exception
        {
            get
            {
                return exception;
            }
            set
            {
                exception= value;
            }
        }

        /// <summary>
        /// Get and Set the MessageString get occured in the Exception
        /// </summary>
        public string MessageNew
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }

        /// <summary>
        /// Get and Set the FileName where the Exception get occured.
        /// </summary>
        public string FileName
        {
            get
            {
                return filename;
            }
            set
            {
                filename = value;
                FileStream = null;
            }
        }

        /// <summary>
        /// Get and Set the memory stream for the file wherehe Exception get occured.
        /// </summary>
        public MemoryStream FileStream
        {
            get
            {
                return filestream;
            }
            set
            {
                FileStream stream = new FileStream(FileName, FileMode.Open);
                Int32 totalsize = Convert.ToInt32(stream.Length);
                filestream = new MemoryStream(totalsize);
                BinaryReader reader = new BinaryReader(stream);
                Byte[] filebuffer = reader.ReadBytes(totalsize);

                filestream.Write(filebuffer, 0, totalsize);
                
                stream.Close();
                reader.Close();
            }
        }

        /// <summary>
        /// Get and Set the Screen shot file name when the Exception get occured in Renritia Application.
        /// </summary>
        public string ScreenShotFileName
        {
            get
            {
                return screenshotfilename;
            }
            set
            {
                screenshotfilename = value;
                ScreenShotStream = null;
            }
        }

        /// <summary>
        /// Get and Set the memory stream of the screenshot when user perform the Gesture of Shaking
        /// </summary>
        public MemoryStream ScreenShotStream
        {
            get
            {
                return screenshotStream;
            }
            set
            {
                FileStream stream = new FileStream(screenshotfilename, FileMode.Open);
                Int32 totalsize = Convert.ToInt32(stream.Length);
                screenshotStream = new MemoryStream(totalsize);
                BinaryReader reader = new BinaryReader(stream);
                Byte[] filebuffer = reader.ReadBytes(totalsize);

                screenshotStream.Write(filebuffer, 0, totalsize);

                stream.Close();
                reader.Close();
            }
        }

        /// <summary>
        /// Get and Set the Steps for user to reproduce the Error.
        /// </summary>
        public string ErrorReproducingSteps
        {
            get
            {
                return errorreproducingsteps;
            }
            set
            {
                errorreproducingsteps = value;
            }
        }

        /// <summary>
        /// Get and Set the Date Time when the Exception get occured in Renritia.
        /// </summary>
        public string DateTime
        {
            get
            {
                return datetime;
            }
            set
            {
                datetime = value;
            }
        }

        /// <summary>
        /// Get and Set MiscData received in the Renritia Application.
        /// i.e., Other Details collected in Renritia Application when occurs in relate to the current Exception.
        /// </summary>
        public string MiscData
        {
            get
            {
                return miscdata;
            }
            set
            {
                miscdata = value;
            }
        }

        /// <summary>
        /// Get and Set the Assembly information - Target Method Name
        /// </summary>
        public MethodInfo Target
        {
            get
            {
                return target;
            }
            set
            {
                target = value;
            }
        }

        /// <summary>
        /// Get and Set the Model name
        /// </summary>
        public string ModelName
        {
            get
            {
                return modelName;
            }
            set
            {
                modelName = value;
            }
        }

        /// <summary>
        /// This is a parmeterized Constructor to injcet the ModelName
        /// </summary>
        /// <param name="pmodelName"></param>
        public BRIRORENViewInvalidModelException(string pmodelName)
        {
            this.modelName = pmodelName;
        }

        /// <summary>
        /// Default Constructor for InvalidMode Exception.
        /// Actually becomes internally called during the Deserialization of the BRIRORENViewInvalidMode.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermissionAttribute(SecurityAction.InheritanceDemand, Unrestricted = true)]
        protected BRIRORENViewInvalidModelException(SerializationInfo info, StreamingContext context) : base(info, context) 
        {
            //Load Properties.
            this.message = info.GetString("MessageString");
            this.filename = info.GetString("FileName");
            this.errorreproducingsteps = info.GetString("ErrorReproducingSteps");
            this.datetime = info.GetString("DateTime1");
            this.miscdata = info.GetString("MiscData");
            this.exception = (Exception)info.GetValue("Exception", typeof(Exception));
            this.filestream = (MemoryStream)info.GetValue("FileStream", typeof(MemoryStream));
            this.screenshotStream = (MemoryStream)info.GetValue("ScreenShotStream", typeof(MemoryStream));
            this.screenshotfilename = info.GetString("ScreenShotFileName");
            this.modelName = info.GetString("ModelName");
        }

        /// <summary>
        /// This method is called during the Serialization Process.
        /// This method is used by Serializer to serialize the exception obbject
        /// into the properties supplied.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermissionAttribute(SecurityAction.InheritanceDemand, Unrestricted = true)]
        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("MessageString", this.message, typeof(string));
            info.AddValue("FileName", this.filename, typeof(string));
            info.AddValue("ErrorReproducingSteps", this.errorreproducingsteps, typeof(string));
            info.AddValue("DateTime1", this.datetime, typeof(string));
            info.AddValue("MiscData", this.miscdata, typeof(string));
            info.AddValue("FileStream", this.filestream, typeof(MemoryStream));
            info.AddValue("Exception", this.exception, typeof(Exception));
            info.AddValue("ScreenShotStream", this.screenshotStream, typeof(MemoryStream));
            info.AddValue("ScreenShotFileName", this.ScreenShotFileName, typeof(string));
            info.AddValue("ModelName", this.modelName, typeof(string));
            base.GetObjectData(info, context);///For getting base Exception Members only.
        }

        /// <summary>
        /// This method will serialize this BRIRORENViewInvalidException object and store it into the Disk.
        /// It is being called in the BRIRORENViewFramework. Becuase deserialization and Serialization is
        /// getting confused when running from VS .Net.
        /// If we run it directly, BRIRORENView Invalid Mode Exception is getting deserialized/serialized 
        /// directly in BRIRORENView itself.
        /// So we use Serialization/Deserialized mode methods from the BRIRORENViewFramework applcation
        /// and BRIRORENView MainForm OnClosed event to close this application and restart this App again.
        /// </summary>
        /// <param name="FileName"></param>
        public void SerializeToFile(string FileName,bool bScreenShotSave)
        {
            //Setting the ScreenShotFileName depending on the flag value to avoid overwritting of the screenshotfile.
            if (bScreenShotSave)
            {
                this.ScreenShotFileName = @"C:\test.jpeg";
            }
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            FileStream strm = File.Create(FileName);
            formatter.Serialize(strm, this);
            strm.Close();
        }

        /// <summary>
        /// This method will Deserialize the BRIRORENViewInvalidException object from the diskFile.
        /// It is being called in the BRIRORENViewFramework.
        /// </summary>
        /// <param name="FileName"></param>
        public void DeSerializeFromFile(string FileName,ref BRIRORENViewInvalidModelException ex)
        {
            ///Deserializing the file
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Binder = new ZenithApplicationException.ReportFileBinder();
            FileStream strm = File.Open(FileName, FileMode.Open);
            ex = (BRIRORENViewInvalidModelException)(formatter.Deserialize(strm));
            strm.Close();
            
        }
        
        /// <summary>
        /// This method will be used to save a file from the file stream property.
        /// </summary>
        /// <param name="strFileName"></param>
        public void SaveFileStreamToFile(string strFileName)
        {
            ///create a file with the FileName
            FileStream st = File.Create(strFileName);
            ///Convert the file property value to a byte pack
            Byte[] pack = filestream.ToArray();
            ///save the contents of the property to the file where the exception has occurred.
            st.Write(pack, 0, pack.Length);
            st.Close();
            //Free up the memory resource for Filestream property.
            filestream.Dispose();
        }

        /// <summary>
        /// This method will be used to save a file from the screenshot stream property.
        /// </summary>
        /// <param name="strFileName"></param>
        public void SaveScreenShotStreamToFile(string strFileName)
        {
            ///create a file with the FileName
            FileStream st = File.Create(strFileName);
            ///Convert the file property value to a byte pack
            Byte[] pack = ScreenShotStream.ToArray();
            ///save the contents of the property to the file where the exception has occurred.
            st.Write(pack, 0, pack.Length);
            st.Close();
            //Free up the memory resource for ScreenShotStream property.
            screenshotStream.Dispose();
        }

        /// <summary>
        /// This method will Save the ScreenShot to the disk on shaking Gesture in Renritia or any other Application.
        /// </summary>
        public void SaveScreenShot(string fileName)
        {
            ///Getting a valid bounds.
            int width = Screen.GetBounds(new Point(0, 0)).Width;
            int height = Screen.GetBounds(new Point(0, 0)).Height;

            ///Captures the Screen object using graphics object.
            Bitmap bp = new Bitmap(width, height);
            Graphics grx = Graphics.FromImage(bp);
            grx.CopyFromScreen(0, 0, 0, 0, new Size(width, height));
            bp.Save(fileName, ImageFormat.Jpeg);
        }
    }
}
