/*
 * Holds a batch of photo records, builds it from one of three sources and pushes it to the key
 * server. The string constructor reads hand-parsed XML: a Photos wrapper, bare Photo elements, or
 * a key-server reply whose YAI elements become photos. When no Photo tag is present, it reads
 * XmlSerializer output for this class instead. The folder constructor pairs each .xml metadata
 * file with its .jpg and prunes stale or orphaned files. UploadList walks the list in order,
 * fetches the server's image list once per run of equal job numbers, uploads what the server lacks
 * and removes flagged photos at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml.Serialization;

namespace uk.co.RenbeFen
{
    /// <summary>
    /// Root element name that XmlSerializer uses for the whole list; the string constructor's third
    /// case recognises the same element name and hands its content to PhotoListFromKeyServerData
    /// instead.
    /// </summary>
    [XmlRoot("AndNowForSomethingCompletelyDifferent")]
    public class PhotoList : List<Photo>
    {
        /// <summary>
        /// Set by UploadList once any upload returns an empty string; nothing here resets it, so it
        /// stays true across later calls on the same instance.
        /// </summary>
        public bool UploadedSomething = false;
        /// <summary>
        /// Set by UploadList when an upload returns null or non-empty text, or throws; like
        /// UploadedSomething it is only ever set here, never cleared.
        /// </summary>
        public bool ErrorHappened = false;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the list before filling
        /// it.
        /// </summary>
        public PhotoList() { }

        /// <summary>
        /// metadataOnly reaches photos built from direct Photo elements and from key-server YAI
        /// elements; photos inside a Photos wrapper go through PhotoListFromXML, which always
        /// passes false.
        /// </summary>
        public PhotoList(string data, bool metadataOnly = false)
        {
            // A literal Photo start tag anywhere in the text selects the hand-written parser;
            // anything else is treated as XmlSerializer output for this class.
            if (data.Contains("<Photo>"))
            {
                // XML.Parse returns the text left after the first element, so the loop consumes
                // the string one top-level element at a time and stops once two or fewer
                // characters remain.
                while (data.Length > 2)
                {
                    string Element;
                    string Content;

                    data = XML.Parse(data, out Element, out Content);

                    switch (Element)
                    {
                        // A Photos wrapper is unpacked element by element, and its photos are
                        // appended alongside any direct Photo siblings.
                        case "Photos":
                            PhotoListFromXML(Content);
                            break;
                        case "Photo":
                            base.Add(new Photo(Content, metadataOnly));
                            break;
                        case ("AndNowForSomethingCompletelyDifferent"):
                            //This is what we might do instead of my crufty attempted "Unknown Input" parsing.
                            PhotoListFromKeyServerData(Content, metadataOnly);
                            break;
                        default:
                            // Unknown top-level elements are logged and skipped rather than
                            // failing the whole parse.
                            Debug.Output("NewPhotos: " + Constants.UnknownXML + Element);
                            break;
                    }
                }
            }
            else
            {
                // GC.GetTotalMemory(true) forces a full collection before measuring, so each of
                // these trace lines also pauses for a garbage collection.
                Console.WriteLine("PhotoList: Ctor: Before Replace Windows-1252 with utf-8: " + System.GC.GetTotalMemory(true));
                Console.WriteLine("PhotoList: Ctor: After Replace Windows-1252 with utf-8: " + System.GC.GetTotalMemory(true));
                Console.WriteLine("PhotoList: Ctor: Before Memory Stream: " + System.GC.GetTotalMemory(true));
                // XmlSerializer reads from a stream, so the string is first turned into UTF-8
                // bytes.
                System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(data));
                Console.WriteLine("PhotoList: Ctor: After Memory Stream: " + System.GC.GetTotalMemory(true));
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(PhotoList));
                Console.WriteLine("PhotoList: Ctor: After Serializer Creation: " + System.GC.GetTotalMemory(true));
                PhotoList np = null;
                np = (PhotoList)serializer.Deserialize(stream);
                Console.WriteLine("PhotoList: Ctor: After Serialization: " + System.GC.GetTotalMemory(true));
                // this.Add(np) binds to the Add(PhotoList) overload below, which appends each
                // deserialized photo to this instance, since a constructor cannot replace the
                // object it is building.
                this.Add(np);
                Console.WriteLine("PhotoList: Ctor: After image copy over: " + System.GC.GetTotalMemory(true));
                np = null;

                // Only this branch marks estimate photos, by prefixing their category; for
                // example, a category Rear on an estimate image becomes Estimate - Rear.
                foreach (Photo currentitem in this)
                {
                    if (currentitem.EstimateImage)
                    {
                        currentitem.CategoryName = "Estimate - " + currentitem.CategoryName;
                    }
                }
            }
        }

        public PhotoList(string folderName, string something)
        {
            // Creating the folder first means a fresh folder yields an empty list instead of
            // EnumerateFiles throwing DirectoryNotFoundException.
            if (!System.IO.Directory.Exists(folderName))
                System.IO.Directory.CreateDirectory(folderName);

            // Only .xml files drive the scan, so a .jpg with no .xml beside it is never visited by
            // this loop.
            IEnumerable<string> xmlFiles = System.IO.Directory.EnumerateFiles(folderName + "/", "*.xml");

            if (xmlFiles != null)
            {
                foreach (string currentFileName in xmlFiles)
                {
                    string CorrespondingJPGName = Constants.ChangeFileExtension(currentFileName, "jpg");

                    if (System.IO.File.Exists(CorrespondingJPGName))
                    {
                        // The XML name came from the enumeration, so this is false only if the
                        // file is no longer visible, for example because it was removed after
                        // listing.
                        if (System.IO.File.Exists(currentFileName))
                        {
                            try
                            {
                                // The slash index is taken from the JPG path and applied to the
                                // XML path, which lines up because both share the directory part;
                                // photos/abc.xml with photos/abc.jpg gives index 6, so Photo
                                // receives abc.xml.
                                Photo np = new Photo(currentFileName.Substring(CorrespondingJPGName.LastIndexOf("/") + 1), false);
                                if (np != null)
                                {
                                    // A photo with no job number is filed under the unknown-job
                                    // constant so it can still be grouped and looked up by job
                                    // during upload.
                                    if (String.IsNullOrEmpty(np.JobNo))
                                        np.JobNo = Constants.UnknownJob;

                                    // Age is judged by ImageCreatedDate against midnight today
                                    // minus 30 days; an image created 31 days ago has both files
                                    // deleted and is never added to the list.
                                    if (np.ImageCreatedDate() < DateTime.Today.AddDays(-30))
                                    {
                                        ConfigMetaData.LastUploadStatus.AddMessage("PhotoList: Creator: Job: " + np.JobNo + ", File: " + np.PhotoFileName + ", Caption: " + np.Caption + ", Notes: " + np.Notes + ": Over 30 days old, deleting.", "", MyMessageType.Warning);
                                        System.IO.File.Delete(CorrespondingJPGName);
                                        System.IO.File.Delete(currentFileName);
                                    }
                                    else
                                    {
                                        base.Add(np);
                                    }
                                }
                            }
                            catch (System.Exception ex)
                            {
                                // Catching per file keeps one unreadable metadata file from
                                // stopping the rest of the folder loading; the failing pair stays
                                // on disk.
                                ConfigMetaData.LastUploadStatus.AddMessage("PhotoList: Creator: Error Loading File: " + currentFileName + ", " + ex.Message + ", " + ex.StackTrace, "", MyMessageType.Error);
                            }
                        }
                        else
                        {   //No XML metadata counterpart image of a JPEG. We need to delete as this will never upload and it's irritating when looking around for current 
                            //jobs we can actually upload...
                            //there isn't any point in trying to recrate this metadata, as it WILL have been taken at the time of image capture, which has never been recorded
                            ConfigMetaData.LastUploadStatus.AddMessage("PhotoList: Creator: File: " + currentFileName + ": JPG file Exists, but XML File Doesn't. NOTE: this should never happen.", "", MyMessageType.Warning);
                            System.IO.File.Delete(CorrespondingJPGName);
                        }
                    }
                    else
                    {
                        // With no image beside it, the metadata file alone is removed.
                        ConfigMetaData.LastUploadStatus.AddMessage("PhotoList: Creator: File: " + currentFileName + ": XML file Exists, but JPG File Doesn't. Deleting XML File.", "", MyMessageType.Warning);
                        System.IO.File.Delete(currentFileName);
                    }
                }
            }
        }

        /// <summary>
        /// Uploads each photo in list order and returns a running file counter that starts at
        /// CurrentFileCount and rises by one per photo; a start of 1 with three photos returns 4,
        /// ready to pass as CurrentFileCount for the next list. Photos the server already has,
        /// photos with no image, and photos over 30 days old while the server list is unavailable
        /// are flagged, then deleted and removed at the end. Failed uploads only set ErrorHappened.
        /// </summary>
        public int UploadList(int TotalFilesLeftToUpload = 0, int CurrentFileCount = 1, Action<int, string> ProgressCallBack = null)
        {   //To then prevent us doing loads of queries for tagnos, etc we have to track changes
            Console.WriteLine("Photos: UploadList: Start: " + System.GC.GetTotalMemory(true));
            int FilesUploaded = CurrentFileCount;
            // Starting value for the last-fetched job; the server list is refetched whenever a
            // photo's job number differs from this, so the first photo triggers a fetch unless its
            // job number equals this string.
            string currentJobNo = "Kwyjibo";
            // The server's image list for currentJobNo; when the fetch returns null it stays null,
            // and photos go to the age check below instead of the upload path.
            PhotoList imagesystemthinkswedhave = null;

            foreach (Photo currentImageToUpload in this)
            {
                Console.WriteLine("Photos: UploadList: Processing : " + currentImageToUpload.PhotoFileName + ": " + System.GC.GetTotalMemory(true));

                // Each photo starts its own foreground thread to set the progress caption; a
                // foreground thread keeps the process alive until it finishes.
                Thread GUIThread = new Thread(() => MainMenuIcon.Navigation.Progress.Caption = "Uploading File " + FilesUploaded.ToString() + "/" + TotalFilesLeftToUpload.ToString());
                GUIThread.IsBackground = false;
                GUIThread.Start();
                Console.WriteLine("Photos: UploadList: Before Get PhotoFileName: " + System.GC.GetTotalMemory(true));
                string FileName = currentImageToUpload.PhotoFileName.Substring(currentImageToUpload.PhotoFileName.LastIndexOf("/") + 1);
                Console.WriteLine("Photos: UploadList: After Get PhotoFileName: " + System.GC.GetTotalMemory(true));
                // A null callback is how the unattended caller runs; when one is supplied, it gets
                // the count for the photo about to be processed and a null message.
                if (ProgressCallBack == null)
                {
                    //do nothing, this is the Uploader daemon.
                }
                else
                    ProgressCallBack.Invoke(FilesUploaded, null);

                Console.WriteLine("Photos: UploadList: After Callback Invoke: " + System.GC.GetTotalMemory(true));
                // A missing checksum is filled in from the image so the server comparison below
                // can match on content; with no image the MD5 stays empty.
                if (String.IsNullOrEmpty(currentImageToUpload.MD5) && currentImageToUpload.Image != null)
                    currentImageToUpload.MD5 = currentImageToUpload.Image.MD5;
                Console.WriteLine("Photos: UploadList: After GetMD5: " + System.GC.GetTotalMemory(true));
                KeyServerJob kj = new KeyServerJob();
                kj.JobNo = currentImageToUpload.JobNo;
                Console.WriteLine("Photos: UploadList: After Job Record Creation: " + System.GC.GetTotalMemory(true));
                ConfigMetaData.LastUploadStatus.AddMessage("Uploader Daemon: Processing Filename: " + FileName + ", JobNo: " + kj.JobNo + ", Size: " + (currentImageToUpload.Image != null ? (object)currentImageToUpload.Image.Size : null) + ", MD5: " + currentImageToUpload.MD5, "", MyMessageType.Information);

                // Defaulting both the lookup and the photo keeps them consistent, so the server
                // list fetch and any later upload use the same unknown-job number.
                if (String.IsNullOrEmpty(kj.JobNo))
                {
                    ConfigMetaData.LastUploadStatus.AddMessage("Uploader Daemon: " + currentImageToUpload.PhotoFileName + ": Job Number is Empty, substuting RenbeFenUnknown Default", "", MyMessageType.Warning);
                    kj.JobNo = Constants.UnknownJob;
                    currentImageToUpload.JobNo = Constants.UnknownJob;
                }

                //Caching. Checking the server for all image metadata for a particular jobno just has to happen once per jobno per batch synch...
                if (kj.JobNo != currentJobNo)
                {
                    // Only a change from the previous photo's job triggers a fetch, so order
                    // matters: jobs A, A, B, A cost three fetches, while A, A, A, B cost two.
                    imagesystemthinkswedhave = kj.GetImages(true);
                    currentJobNo = kj.JobNo;
                    Console.WriteLine("Photos: UploadList: After GetImages: " + System.GC.GetTotalMemory(true));
                }

                if (imagesystemthinkswedhave != null)
                {
                    // With CheckMD5Only true, Exists judges each server entry by checksum alone,
                    // so a server copy under another name still counts as sent; Exists also
                    // deletes and drops server-list entries flagged for deletion.
                    if (imagesystemthinkswedhave.Exists(currentImageToUpload.PhotoFileName, currentImageToUpload.MD5, true))
                    {
                        ConfigMetaData.LastUploadStatus.AddMessage("Uploader Daemon: " + currentImageToUpload.PhotoFileName + ": Transferred Successfully Last Time Round, So RenbeFen Doesn't Need To Store It Anymore", "", MyMessageType.Information);
                        // The local copy is only flagged here; deletion waits for the sweep after
                        // the loop, because removing items from a List during foreach throws
                        // InvalidOperationException.
                        currentImageToUpload.DeleteFlag = true;
                        Console.WriteLine("Photos: UploadList: After Local Deletion: " + System.GC.GetTotalMemory(true));
                    }
                    else
                    {
                        if (currentImageToUpload.Image != null)
                        {
                            try
                            {
                                ConfigMetaData.LastUploadStatus.AddMessage("Uploader Daemon: " + currentImageToUpload.PhotoFileName + ": Not (yet) Transferred Successfully, So RenbeFen Will Try To Send It Now", "", MyMessageType.Information);
                                string response = currentImageToUpload.UploadImage();
                                Console.WriteLine("Photos: UploadList: After UploadImage: " + System.GC.GetTotalMemory(true));

                                // Null means an error, an empty string means success, and any
                                // other text is treated as an error reply; one empty and one null
                                // response in the same run leave both flags true.
                                if (String.IsNullOrEmpty(response))
                                {
                                    if (response == null)
                                        ErrorHappened = true;
                                    else
                                        UploadedSomething = true;
                                }
                                else
                                {
                                    ErrorHappened = true;
                                }

                            }
                            catch (Exception ex)
                            {
                                // Nothing here sets DeleteFlag on failure, so the photo stays in
                                // the list and on disk for a later run.
                                KeyServerInterface.ParseException(ex, currentJobNo + ": Upload failed with error");
                                ErrorHappened = true;
                            }
                        }
                        else
                        {
                            // A photo without an image cannot be sent, so it is logged and flagged
                            // for removal with the already-uploaded ones.
                            ConfigMetaData.LastUploadStatus.AddMessage("Uploader message: " + currentImageToUpload.PhotoFileName + "PDF File Was null", FileName, MyMessageType.Warning);
                            currentImageToUpload.DeleteFlag = true;
                        }
                    }
                }
                else
                {
                    // Without a server list there is no way to tell whether the image was sent, so
                    // only images older than 30 days are given up and newer ones wait for the next
                    // run.
                    if (currentImageToUpload.ImageCreatedDate() < DateTime.Today.AddDays(-30))
                    {
                        ConfigMetaData.LastUploadStatus.AddMessage("Uploader Daemon: " + currentImageToUpload.PhotoFileName + ": Over 30 Days Old, Deleting.", "", MyMessageType.Error);
                        currentImageToUpload.DeleteFlag = true;
                    }
                    else
                        ConfigMetaData.LastUploadStatus.AddMessage(currentJobNo + ": Image List from server came back null. Saving this image for next time", FileName, MyMessageType.Error);
                }
                //This is here for user display purposes. This means we can have something at 0% and also manage 
                // state better.
                FilesUploaded++;
                // Progress is the fraction after this photo: with a start of 1 and a total of 4,
                // the first photo gives 2/4 = 0.5.
                MainMenuIcon.Navigation.Progress.Progress = ((float)FilesUploaded / (float)TotalFilesLeftToUpload);

            }
            // The index only advances when nothing is removed, because Remove shifts the following
            // photos down one slot; each flagged photo's Delete(false) runs before it leaves the
            // list.
            for (int i = 0; i < this.Count; )
            {
                if (this[i].DeleteFlag)
                {
                    this[i].Delete(false);
                    this.Remove(this[i]);
                }
                else
                    i++;
            }

            return FilesUploaded;
        }

        /// <summary>
        /// Reads the children of a Photos wrapper; only Photo elements are kept, and all others are
        /// logged and skipped.
        /// </summary>
        private void PhotoListFromXML(string data)
        {
            while (data.Length > 2)
            {
                string element;
                string contents;

                data = XML.Parse(data, out element, out contents);

                switch (element)
                {
                    case "Photo":
                        base.Add(new Photo(contents, false));
                        break;
                    default:
                        Debug.Output("PhotoListFromXML: " + Constants.UnknownXML + element);
                        break;
                }
            }
        }

        /// <summary>
        /// Reads key-server reply content in which each YAI element is one photo built by
        /// Photo.PhotoFromKeyServerData; other elements are skipped without logging.
        /// </summary>
        private void PhotoListFromKeyServerData(string data, bool metadataOnly)
        { //If we'd stored this string on disk, there's the potential for utf8 or ascii corruption, depending on encoding
            //direction. but keeping it out of memory stops the OutOfMemoryExceptions that could get we us.
            while (data.Length > 2)
            {
                string element;
                string contents;

                data = XML.Parse(data, out element, out contents);

                switch (element)
                {
                    case "YAI":
                        base.Add(Photo.PhotoFromKeyServerData(contents, metadataOnly));
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Writes a Photos element with each photo one tab deeper; an empty list produces an empty
        /// string rather than an empty wrapper, and PerformConversion is passed through unchanged.
        /// </summary>
        public string ToXML(string Offset = "", bool PerformConversion = false)
        {
            string OutputData = string.Empty;

            if (this != null)
                if (this.Count > 0)
                {
                    OutputData = OutputData + Offset + "<Photos>\n";
                    foreach (Photo currentPhoto in this)
                        OutputData = OutputData + currentPhoto.ToXML(Offset + "\t", PerformConversion);
                    OutputData = OutputData + Offset + "</Photos>\n";
                }
            return OutputData;
        }
        /// <summary>
        /// Appends photos in order without checking for duplicates; the string constructor relies
        /// on this overload to take in the list that XmlSerializer produced.
        /// </summary>
        public void Add(PhotoList inputPhotos)
        {
            foreach (Photo currentphoto in inputPhotos)
                base.Add(currentphoto);
        }

        /// <summary>
        /// Scans in order and stops at the first photo judged found, where a name matches exactly
        /// or with .pdf appended. With CheckMD5Only true, every candidate is decided by MD5
        /// equality alone, overriding the name result. Otherwise MD5 is compared only after a name
        /// match, and only when both sides have one. Example: abc.jpg with md5 X matches a photo
        /// named abc.jpg.pdf whose MD5 is X, but not one whose MD5 is Y.
        /// </summary>
        public bool Exists(string fileName, string md5 = "", bool CheckMD5Only = false)
        {
            bool Found = false;

            foreach (Photo currentPhoto in this)
            {
                if (currentPhoto.PhotoFileName == fileName)
                    Found = true;

                if (currentPhoto.PhotoFileName == fileName + ".pdf")
                    Found = true;

                if (CheckMD5Only || ((Found) && (!String.IsNullOrEmpty(md5) && (!String.IsNullOrEmpty(currentPhoto.MD5)))))
                    try
                    {
                        Found = md5 == currentPhoto.MD5;
                    }
                    catch (Exception ex)
                    {
                        if (ex is NullReferenceException)
                        {
                            currentPhoto.DeleteFlag = true;
                        }
                    }

                if (Found)
                {
                    break;
                }
            }


            // This is the same removal sweep as in UploadList; because it runs on every call,
            // Exists also deletes and removes any photos flagged before or during the scan.
            for (int i = 0; i < this.Count; )
            {
                if (this[i].DeleteFlag)
                {
                    this[i].Delete(false);
                    this.Remove(this[i]);
                }
                else
                    i++;
            }

            return Found;
        }

        /// <summary>
        /// Calls Delete(true) on every photo; the list itself keeps its entries.
        /// </summary>
        public void DeleteAllPhotosFromDisk()
        {
            foreach (Photo currentPhoto in this)
                currentPhoto.Delete(true);
        }
        /// <summary>
        /// Calls each photo's own Recycle in list order; the list keeps its entries.
        /// </summary>
        public void Recycle()
        {
            foreach (Photo currentPhoto in this)
                currentPhoto.Recycle();
        }
    }

}
