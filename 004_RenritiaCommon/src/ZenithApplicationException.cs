using System;
using System.IO;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

namespace Renritia.Common
{
    /// <summary>
    /// Application exception that handles exceptions occuring in UI and Background.
    /// For simplicity Reporting is being generated when an unhandled exception occurs.
    /// Provides ability to serialize and de-serialize the exception and its state.
    /// </summary>
    [Serializable()]
    [SecurityPermissionAttribute(SecurityAction.LinkDemand, Unrestricted = true)]
    [EnvironmentPermissionAttribute(SecurityAction.LinkDemand, Read = "PATH")]
    public class ZenithApplicationException : ApplicationException, ISerializable
    {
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
        /// App Exception Message.
        /// </summary>
        public new string Message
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
        /// App Exception file name.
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
                if (File.Exists(filename))
                {
                    FileStream = null;
                }
            }
        }

        /// <summary>
        /// App Exception filestream
        /// </summary>
        public MemoryStream FileStream
        {
            get
            {
                return filestream;
            }
            set
            {
                FileStream fs = new FileStream(FileName, FileMode.Open);
                int size = Convert.ToInt32(fs.Length);
                filestream = new MemoryStream(size);
                BinaryReader reader = new BinaryReader(fs);
                byte[] data = reader.ReadBytes(size);
                filestream.Write(data, 0, size);
                fs.Close();
                reader.Close();
            }
        }

        /// <summary>
        /// App Exception Screenshot file name.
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
        /// App Exception Screenshot filestream.
        /// </summary>
        public MemoryStream ScreenShotStream
        {
            get
            {
                return screenshotStream;
            }
            set
            {
                FileStream fs = new FileStream(screenshotfilename, FileMode.Open);
                int size = Convert.ToInt32(fs.Length);
                screenshotStream = new MemoryStream(size);
                BinaryReader reader = new BinaryReader(fs);
                byte[] data = reader.ReadBytes(size);
                screenshotStream.Write(data, 0, size);
                fs.Close();
                reader.Close();
            }
        }

        /// <summary>
        /// App Exception Error reproducing steps.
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
        /// App Exception date time.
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
        /// App Exception misc. data.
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
        /// App Exception target method which is being executed/terminating.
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
        /// App Exception Exception Object.
        /// </summary>
        public Exception Exception
        {
            get
            {
                return exception;
            }
            set
            {
                exception = value;
            }
        }



        /// <summary>
        /// Empty Constructor.
        /// </summary>
        public ZenithApplicationException()
            : base()
        {
        }

        /// <summary>
        /// Constructor to generate a report on an unhandled application exception.
        /// </summary>
        /// <param name="e">Original Exception Object particulars</param>
        /// <param name="message">Exception Error Message</param>
        /// <param name="filename">File name to be used for saving exception object to a File and generating a Report.</param>
        /// <param name="errorreproducingsteps">Steps to reproduce the exception</param>
        /// <param name="datetime">Error date time</param>
        /// <param name="miscdata">Miscellaneous data if any.</param>
        public ZenithApplicationException(System.Exception e, string message, string filename,
            string errorreproducingsteps, string datetime, string miscdata)
            : base(message)
        {
            this.Exception = e;
            this.Message = message;
            this.FileName = filename;
            this.DateTime = datetime;
            this.MiscData = miscdata;
            this.ErrorReproducingSteps = errorreproducingsteps;
            string shotFile = Path.Combine(Path.GetTempPath(), "test.jpeg");
            SaveScreenShot(shotFile);
            this.ScreenShotFileName = shotFile;
        }

        /// <summary>
        /// Constructor to generate a report on an unhandled application exception
        /// </summary>
        /// <param name="e">Original Exception Object particulars</param>
        /// <param name="message">Exception Error Message</param>
        /// <param name="filename">File name to be used for saving exception object to a File and generating a Report.</param>
        /// <param name="datetime">Error date time</param>
        /// <param name="miscdata">Miscellaneous data if any.</param>
        public ZenithApplicationException(System.Exception e, string message, string filename,
            string datetime, string miscdata)
            : base(message)
        {
            this.Exception = e;
            this.Message = message;
            this.FileName = filename;
            this.DateTime = datetime;
            this.MiscData = miscdata;
            string shotFile = Path.Combine(Path.GetTempPath(), "test.jpeg");
            SaveScreenShot(shotFile);
            this.ScreenShotFileName = shotFile;
        }

        /// <summary>
        /// Extended constructor used for Serialization purposes.
        /// </summary>
        /// <param name="info">Serialization Info</param>
        /// <param name="context">Streaming Context</param>
        /// <exception cref="System.ArgumentNullException">The <paramref name="info"/> parameter is null.</exception>
        [SecurityPermissionAttribute(SecurityAction.InheritanceDemand,
    Unrestricted = true)]
        protected ZenithApplicationException(SerializationInfo info,
    StreamingContext context) : base(info, context)
        {
            message = info.GetString("MessageString");
            filename = info.GetString("FileName");
            errorreproducingsteps = info.GetString("ErrorReproducingSteps");
            datetime = info.GetString("DateTime1");
            miscdata = info.GetString("MiscData");
            target = info.GetValue("Target", typeof(MethodBase)) as MethodInfo;
            exception = (Exception)info.GetValue("Exception", typeof(Exception));
            filestream = (MemoryStream)info.GetValue("FileStream", typeof(MemoryStream));
            screenshotStream = (MemoryStream)info.GetValue("ScreenShotStream", typeof(MemoryStream));
            screenshotfilename = info.GetString("ScreenShotFileName");
        }

        /// <summary>
        /// Serialize exception object to file based on a file name and the screenshot file which is being used.
        /// </summary>
        /// <param name="FileName">File name which need to be Serialized</param>
        /// <param name="bScreenShotSave">Whether Screenshot needs to be saved or not.</param>
        public void SerializeToFile(string FileName, bool bScreenShotSave)
        {
            if (bScreenShotSave)
            {
                ScreenShotFileName = Path.Combine(Path.GetTempPath(), "test.jpeg");
            }
            BinaryFormatter formatter = new BinaryFormatter();
            FileStream fs = File.Create(FileName);
            formatter.Serialize(fs, this);
            fs.Close();
        }

        /// <summary>
        /// De-Serialize exception object from a file on a FileName passed.
        /// </summary>
        /// <param name="FileName">FileName from which exception object needs to be De-Serialized.</param>
        /// <param name="ex">Zenith Application exception object.</param>
        public void DeSerializeFromFile(string FileName, ref ZenithApplicationException ex)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new ReportFileBinder();
            FileStream fs = File.Open(FileName, FileMode.Open);
            ex = (ZenithApplicationException)formatter.Deserialize(fs);
            fs.Close();
        }

        /// <summary>
        /// Save filestream to a file on a FileName passed.
        /// </summary>
        /// <param name="fileName">filename of FileStream</param>
        public void SaveFileStreamToFile(string fileName)
        {
            FileStream fs = File.Create(fileName);
            byte[] data = filestream.ToArray();
            fs.Write(data, 0, data.Length);
            fs.Close();
            filestream.Dispose();
        }

        /// <summary>
        /// Save screenshot stream to a file on a FileName passed.
        /// </summary>
        /// <param name="fileName">File name to be used</param>
        [SecurityPermissionAttribute(SecurityAction.InheritanceDemand,
    Unrestricted = true)]
        public void SaveScreenShotStreamToFile(string fileName)
        {
            FileStream fs = File.Create(fileName);
            byte[] data = screenshotStream.ToArray();
            fs.Write(data, 0, data.Length);
            fs.Close();
            screenshotStream.Dispose();
        }

        /// <summary>
        /// Saves screenshot based on a filename and path.
        /// </summary>
        /// <param name="fileName">File name for the screen shot which is being saved</param>
        [SecurityPermissionAttribute(SecurityAction.InheritanceDemand,
    Unrestricted = true)]
        public void SaveScreenShot(string fileName)
        {
            //Create a new bitmap.
            int width = Screen.GetBounds(new Point(0, 0)).Width;
            int height = Screen.GetBounds(new Point(0, 0)).Height;
            var bmpScreenshot = new Bitmap(width, height);

            // Create a graphics object from the bitmap.
            var gfxScreenshot = System.Drawing.Graphics.FromImage(bmpScreenshot);

            // Take the screenshot from the upper left corner to the right bottom corner.
            gfxScreenshot.CopyFromScreen(0, 0, 0, 0, new Size(width, height), CopyPixelOperation.SourceCopy);

            // Save the screenshot to the specified path.
            bmpScreenshot.Save(fileName, System.Drawing.Imaging.ImageFormat.Jpeg);
        }

        /// <summary>
        /// Overriden Get Object Data Method, used to serialize all the members of a class.
        /// </summary>
        /// <param name="info">Serialization Info</param>
        /// <param name="context">Streaming Context</param>
        /// <exception cref="System.ArgumentNullException">The <paramref name="info"/> parameter is null.</exception>
        [SecurityPermissionAttribute(SecurityAction.InheritanceDemand,
    Unrestricted = true)]
        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public override void GetObjectData(SerializationInfo info,
            StreamingContext context)
        {
            info.AddValue("MessageString", this.message, typeof(string));
            info.AddValue("FileName", this.filename, typeof(string));
            info.AddValue("ErrorReproducingSteps", this.errorreproducingsteps, typeof(string));
            info.AddValue("DateTime1", this.datetime, typeof(string));
            info.AddValue("MiscData", this.miscdata, typeof(string));
            info.AddValue("Target", this.exception.TargetSite, typeof(MethodInfo));
            info.AddValue("FileStream", this.filestream, typeof(MemoryStream));
            info.AddValue("Exception", this.exception, typeof(Exception));
            info.AddValue("ScreenShotStream", this.screenshotStream, typeof(MemoryStream));
            info.AddValue("ScreenShotFileName", this.ScreenShotFileName, typeof(string));
            // Finally call the base class's exception serializer to
            // save all remaining system level info in the
            // ApplicationException object.
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Lets a report file make only the types that a saved report holds: the exceptions and
        /// their data, the file and screenshot streams, and the target method with its types.
        /// </summary>
        internal sealed class ReportFileBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !(typeof(Exception).IsAssignableFrom(type)
                    || type == typeof(MemoryStream) || type == typeof(Type)
                    || type.FullName == "System.Collections.ListDictionaryInternal"
                    || type.FullName == "System.Collections.ListDictionaryInternal+DictionaryNode"
                    || type.FullName == "System.Reflection.MemberInfoSerializationHolder"
                    || type.FullName == "System.UnitySerializationHolder"))
                {
                    throw new SerializationException("A report file does not hold the type " + typeName + ".");
                }
                return type;
            }
        }
    }
}
