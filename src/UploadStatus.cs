/*
 * Collects timestamped log notes during an upload, tracks the highest severity seen, and
 * serialises itself to XML for upload to the key server or for an encrypted save and later reload.
 * AddMessage, Assign and UploadLogToKeyserver all check ConfigMetaData.LogToServer, so with
 * logging off no notes are kept and the upload reports success without sending anything. Save
 * writes through Encryption.AES.Encrypt and Load reads back through Encryption.AES.Decrypt with
 * the key from Certificates.GetAESKey, falling back to plain XML when that read fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;


namespace uk.co.RenbeFen
{
    public class UploadStatus
    {
        /// <summary>
        /// XmlSerializer skips this private field; the notes are serialised through the public
        /// MessageList property.
        /// </summary>
        private List<NotesListNote> _MessageList = new List<NotesListNote>();
        /// <summary>
        /// The constructor replaces DateStarted, and DateFinished stays at MaxValue until
        /// UploadCompleted is called.
        /// </summary>
        public DateTime DateStarted = DateTime.MinValue;
        public DateTime DateFinished = DateTime.MaxValue;
        /// <summary>
        /// Highest Level passed to AddMessage while logging was on: 0 message, 1 serious, 2
        /// critical.
        /// </summary>
        public int UploadErrorLevel = 0;
        /// <summary>
        /// Guards Load against being entered again while it runs; as a public field it is also
        /// serialised.
        /// </summary>
        public bool IsLoading = false;

        public UploadStatus()
        {
            DateStarted = DateTime.Now;
        }

        /// <summary>
        /// Adds a Message to the List of Messages
        /// </summary>
        /// <param name="Message">The Message to display</param>
        /// <param name="FullFileName">The file that is associated</param>
        /// <param name="Level">The Error Level: 0-Message 1-Serious 2-critical</param>
        public void AddMessage(string Message, string FullFileName = "", int Level = 0)
        {
            // With server logging off the message is dropped entirely and UploadErrorLevel is not
            // raised.
            if (ConfigMetaData.LogToServer)
            {
                string ErrType = "M";

                // Levels outside 0 to 2 keep the default "M" type but still raise
                // UploadErrorLevel, so Level 5 gives type "M" and error level 5.
                switch (Level)
                {
                    case 0:
                        ErrType = "M";
                        break;
                    case 1:
                        ErrType = "S";
                        break;
                    case 2:
                        ErrType = "C";
                        break;
                }

                // keep the highest error level seen
                if (UploadErrorLevel < Level) UploadErrorLevel = Level;

                NotesListNote note = new NotesListNote();
                note.FullFileName = FullFileName;
                note.NoteText = Message;
                note.NoteType = ErrType;
                note.NoteDate = DateTime.Now;
                note.FullFileName = InterfaceLayer.SystemSettings.DeviceUserName();
                _MessageList.Add(note);
            }
        }

        /// <summary>
        /// Flags the end of the upload process, recording the time for historical reference
        /// </summary>
        public void UploadCompleted()
        {
            DateFinished = DateTime.Now;
        }

        /// <summary>
        /// Read and write accessor for the Message List
        /// </summary>
        public List<NotesListNote> MessageList
        {
            get { return _MessageList; }
            set { _MessageList = value; }
        }

        /// <summary>
        /// Returns true when the upload call returns an empty string, or when server logging is off
        /// and nothing is sent.
        /// </summary>
        public bool UploadLogToKeyserver()
        {
            bool ret = false;
            if (ConfigMetaData.LogToServer)
            {
                KeyServerJob ksView = new KeyServerJob()
                {
                    JobNo = Constants.LogToServerFolder,
                };

                // The identification note is added before serialising so it is part of the
                // uploaded log.
                AddMessage( "UploadLogToKeyServer: IDENTMessage: \n" +
                                            "RenbeFen Version: " + InterfaceLayer.SystemUtils.AppVersion + "\n" +
                                            "RenbeFen Build: " + InterfaceLayer.SystemUtils.AppBuild + "\n" +
                                            "DeviceId: " + InterfaceLayer.SystemSettings.DeviceUniqueIdentifier() + "\n" +
                                            "Device Name: " + InterfaceLayer.SystemSettings.DeviceName() + "\n" +
                                            " Device OS Version: " + InterfaceLayer.SystemSettings.OSVersion + "\n" ,
                                            "", MyMessageType.Warning );
                
                // A StringWriter reports UTF-16, so the serializer declares encoding="utf-16"; the
                // declaration is rewritten to utf-8 in the uploaded bytes.
                byte[] newFile = InterfaceLayer.Parse.ToByteArray(ToXML().Replace("encoding=\"utf-16\"", "encoding=\"utf-8\""));

                // The start time, formatted with Constants.ImageFilenameFormat, names both the
                // upload and its .txt file.
                string uploadResult = KeyServerInterface.UploadFile(
                                                        ksView,
                                                        newFile,
                                                        InterfaceLayer.SystemSettings.DeviceUniqueIdentifier(),
                                                        DateStarted.ToString(Constants.ImageFilenameFormat),
                                                        "Log File",
                                                        DateStarted.ToString(Constants.ImageFilenameFormat) + ".txt");

                if (uploadResult == "")
                    ret = true;
            }
            else ret = true;
            return ret;
        }

        /// <summary>
        /// Retrieves the current content of this class in a serialised fashion.
        /// </summary>
        /// <returns></returns>
        public string ToXML()
        {
            // XmlSerializer writes the public fields and the read-write MessageList property,
            // IsLoading included.
            XmlSerializer x = new XmlSerializer(typeof(UploadStatus));
            string Ret = "";
            using (StringWriter sww = new StringWriter())
            {
                x.Serialize(sww, this);
                Ret = sww.ToString();
            }
            return Ret;
        }

        /// <summary>
        /// This routine is used for the autosave part of the error logging- performs the act of saving the list of errors
        /// </summary>
        /// <param name="FileName">FileName to save to</param>
        /// <returns></returns>
        public bool Save(string FileName)
        {
            bool bRet = false;
            // The encrypted data goes to a new- prefixed temporary file first, and the existing
            // file is only deleted and replaced after that write finishes, so a failure while
            // encrypting leaves the previous save in place.
            string tmpName = Constants.GetFullPath(new string[] { Constants.PreferencesFolder, "new-" + FileName + ".xml" });
            string fnFullName = Constants.GetFullPath(new string[] { Constants.PreferencesFolder, FileName + ".xml" });
            using(MemoryStream pStream = new MemoryStream())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(UploadStatus));
                serializer.Serialize(pStream, this);
                pStream.Position = 0;
                using (FileStream fs = new FileStream(tmpName, FileMode.Create))
                {
                    // Encrypt copies pStream from its current position, which is why it was
                    // rewound to 0 above.
                    Encryption.AES.Encrypt(pStream, fs,Certificates.GetAESKey());
                    fs.Close();
                }
                pStream.Close();
                if (System.IO.File.Exists(fnFullName))
                {
                    System.IO.File.Delete(Path.Combine(new string[] { fnFullName }));
                }
                File.Move(tmpName, fnFullName);
                bRet = true;
            }

            // Exceptions are not caught here, so the method either returns true or throws.
            return bRet;
        }
        /// <summary>
        /// This routine is used for the autosave part of the error logging- performs the act of loading back the list of saved errors
        /// </summary>
        /// <param name="FileName">FileName to load from</param>
        /// <returns></returns>
        public bool Load(string FileName)
        {
            bool Ret = false;
            // A call made while a load is in progress returns false without touching the list.
            if (!IsLoading)
            {
                IsLoading = true;

                // Reading
                UploadStatus enhNotes = new UploadStatus();
                // The list is cleared before the file check, so a missing file leaves the instance
                // with no messages and returns false.
                MessageList.Clear();

                string fnFullName = Constants.GetFullPath(new string[] { Constants.PreferencesFolder, FileName + ".xml" });
                if (System.IO.File.Exists(fnFullName))
                {
                    try
                    {
                        using (MemoryStream outputStream = new MemoryStream())
                        {
                            using (FileStream fs = new FileStream(fnFullName, FileMode.Open, FileAccess.Read))
                            {
                                // Decrypt takes the first 16 bytes of the file as the IV, matching
                                // the layout Encrypt wrote in Save.
                                Encryption.AES.Decrypt(fs, outputStream, Certificates.GetAESKey());
                                outputStream.Position = 0;
                                XmlSerializer reader = new XmlSerializer(typeof(UploadStatus));
                                enhNotes = (UploadStatus)reader.Deserialize(outputStream);
                                Ret = true;
                                reader = null;
                            }
                        }
                    }
                    catch (Exception loadEncrypted1)
                    {
                        try
                        {
                            using (StreamReader namefile = new StreamReader(fnFullName))
                            {
                                XmlSerializer reader = new XmlSerializer(typeof(UploadStatus));
                                enhNotes = (UploadStatus)reader.Deserialize(namefile);
                                Ret = true;
                                reader = null;
                            }
                        }
                        catch (Exception ex)
                        {
                            AddMessage("Exception when loading messages: " + ex.Message + ": " + ex.StackTrace, fnFullName, (int)Constants.ErrorLevelSeverity.Critical);
                        }
                    }
                    // enhNotes starts as a fresh instance, so if neither read succeeds that
                    // instance is the one assigned.
                    if (enhNotes != null)
                    {
                        Assign(enhNotes);
                    }
                }
                IsLoading = false;
            }
            // Returns true only when the file was read and deserialised.
            return Ret;
        }

        /// <summary>
        /// This routine assigns the class from the given status
        /// </summary>
        /// <param name="input">The status to copy from</param>
        public void Assign(UploadStatus input)
        {
            // Dates and error level are always copied, but the notes are only taken over when
            // server logging is on.
            DateStarted = input.DateStarted;
            DateFinished = input.DateFinished;
            UploadErrorLevel = input.UploadErrorLevel;
            IsLoading = false;
            // Clearing first means repeated Assign calls replace the notes rather than append to
            // them.
            _MessageList.Clear();
            if(ConfigMetaData.LogToServer)
              _MessageList.AddRange(input.MessageList);
        }

    }
}
