/*
 * Keeps report and image payloads as files in a documents subfolder, each with an XML description
 * beside it, and uploads them to the key server. FileHandlerList gathers FileHandlers from the XML
 * files in a folder, or from a RawReportData.xml listing. It sends the list's summary to the
 * server and uploads each file that the job's image list does not already hold. FileHandler reads
 * and writes its payload straight from disk through Value, keyed by FileName and FolderName, so
 * those two must be set before any payload is written. Its XML side files are written by Save, and
 * can be parked with an awaiting-upload suffix until SetForUpload renames them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using InterfaceLayer;
using uk.co.RenbeFen;

namespace uk.co.RenbeFen
{
	
	
	[System.Xml.Serialization.XmlRootAttribute("ArrayOfFile")]
	public class FileHandlerList: List<FileHandler>
	{
		private string _FolderName = "";
		/// <summary>
		/// The parameterless constructor serves XmlSerializer. A call with no arguments binds here,
		/// not to the optional-parameter overload, so it neither sets a folder nor reads any files.
		/// </summary>
		public FileHandlerList()
		{
		}

		public FileHandlerList(string foldername = "")
		{
			// An empty or null folder name falls back to Constants.ReportFolder.
			if ( string.IsNullOrEmpty(foldername) ) foldername = Constants.ReportFolder;
			_FolderName = foldername;
			PopulateFileHandlers();
		}


		public string ToXML(string Offset = "")
		{
			// Each entry is written in its File summary form, with name, actual name and, when
			// set, MD5 and JobNo.
			string result = Offset + @"<OMGWTFASXML>" + "\n";
			foreach ( FileHandler fileHandler in this )
				result += fileHandler.ToXML(Offset + "\t", true);
			result = result + Offset + @"</OMGWTFASXML>" + "\n";
			return result;
		}


		public void UpdateReports()
		{
			FileHandlerList UploadStack = null;

			// Only the length of the server's reply is logged; the reply is not parsed here.
			string serverResponse = KeyServerInterface.UpdateSheetDetails(ToXML(""));
			if ( !string.IsNullOrEmpty(serverResponse) )
			{
				ConfigMetaData.LastUploadStatus.AddMessage("Report Download: Size of data received was: " + serverResponse.Length, "", Constants.STATUS_OK);
			}

			var filename = Constants.GetFullPath(new[] { Constants.DocumentsFolder, "RawReportData.xml" }, 0);
			if ( File.Exists(filename) )
			{
				using ( StreamReader sr = new StreamReader(filename) )
				{
					XmlSerializer ser = new XmlSerializer(typeof(FileHandlerList));
					UploadStack = (FileHandlerList) ser.Deserialize(sr);
					ser = null;
				}

				// Each entry's first Name becomes its FileName and EventFileName before FolderName
				// is set. The FolderName setter writes any decoded BASE64 payload under the
				// current FileName, so this order decides where that payload lands.
				for ( int loop = UploadStack.Count - 1; loop > -1; loop-- )
				{
					FileHandler fileHandler = UploadStack[loop];
					if ( fileHandler.FileNames.Length > 0 )
					{
						fileHandler.FileName = fileHandler.FileNames[0];
						fileHandler.EventFileName = fileHandler.FileNames[0];
					}
					fileHandler.FolderName = _FolderName;
				}
				AddRange(UploadStack);
				UploadStack = null;
				// The listing is deleted once merged, so the same entries are not added again on a
				// later call.
				File.Delete(filename);
			}
		}

		/// <summary>
		/// Only File elements produce entries, each read through the (data, folderName) constructor
		/// using this list's folder.
		/// </summary>
		private void Add(string data)
		{
			while ( data.Length > 2 )
			{
				string Value;
				string parameter;
				data = XML.Parse(data, out Value, out parameter);
				switch ( Value )
				{
					case "File":
						Add(new FileHandler(parameter, _FolderName));
						break;
					default:
						Debug.Output("FileHandlerList: Add(string data): " + Constants.UnknownXML + Value);
						break;
				}
			}
		}

		public void PopulateFileHandlers()
		{
			// The folder is created if missing, so enumeration does not fail on first use.
			var folder = Constants.GetFullPath(new[] { Constants.DocumentsFolder, _FolderName }, 1);
			if ( !Directory.Exists(folder) )
				Directory.CreateDirectory(folder);

			IEnumerable<string> fileArray = Directory.EnumerateFiles(folder + "/", "*.xml");

			if ( fileArray != null )
			{
				foreach ( string Filename in fileArray )
				{
					// Only the part after the last "/" is kept, so the FileHandler constructor
					// looks the file up inside the folder.
					string fn = Filename.Substring(Filename.LastIndexOf("/") + 1);
					try
					{
						FileHandler fileHandler = new FileHandler(fn, _FolderName);
						// CalcMD5 hashes the file named by FileName, which that constructor strips
						// of its three-letter extension.
						fileHandler.MD5 = fileHandler.CalcMD5(fileHandler.FolderName);
						Add(fileHandler);
					}
					catch ( Exception ex )
					{
						ConfigMetaData.LastUploadStatus.AddMessage("FileHandlerList: PopulateFileHandler: FileName: " + fn + ", Exception: " + ex.Message + ", " + ex.StackTrace, "", Constants.STATUS_ERROR);
					}
				}
			}
		}
		

		#region Upload Images Stuff
		public bool UploadedSomething { get; set; }
		public bool ErrorHappened { get; set; }

		/// <summary>
		/// CurrentFileCount is the starting number for the progress text. The return value is that
		/// number plus this list's entries, so a caller can chain lists: starting at 5 with 3 files
		/// returns 8.
		/// </summary>
		public int UploadList(int TotalFilesToUpload = 0, int CurrentFileCount = 0)
		{
			bool DeleteThis;
			// This sentinel only ensures the first file always fetches its job's image list.
			string prevJob = "kwyjibo";
			KeyServerJob tempJob;
			PhotoList images = null;
			int fileCount = CurrentFileCount;
			foreach ( FileHandler fileHandler in this )
			{
				MainMenuIcon.OutputProgressMessage("Uploading File " + fileCount + "/" + TotalFilesToUpload);
				tempJob = new KeyServerJob { JobNo = fileHandler.JobNo };

				ConfigMetaData.LastUploadStatus.AddMessage("Uploader Daemon: Processing Filename: " + fileHandler.ActualFileName + ", JobNo: " + fileHandler.JobNo + ", Size: " + fileHandler.FileSize + ", MD5: " + fileHandler.MD5, "", Constants.STATUS_OK);

				if ( string.IsNullOrEmpty(tempJob.JobNo) )
				{
					ConfigMetaData.LastUploadStatus.AddMessage("Uploader Daemon: " + fileHandler.ActualFileName + ": Job Number is Empty, substuting RenbeFenUnknown Default", "", Constants.STATUS_WARNING);
					tempJob.JobNo = Constants.UnknownJob;
				}

				// Prevent a disk read for every file on a job, given files will be in the list by job number.
				if ( tempJob.JobNo != prevJob )
				{
					images = tempJob.GetImages(true);
					prevJob = tempJob.JobNo;
				}

				if ( images != null )
				{
					// A file the server already lists with the same event name and MD5 only has
					// its local copy removed.
					DeleteThis = images.Exists(fileHandler.EventFileName, fileHandler.MD5, true);
					if ( DeleteThis )
						fileHandler.Delete();
					else
					{
						if ( fileHandler.Value != null )
						{
							try
							{
								string result = fileHandler.Upload();
								// If result is empty then it worked with no errors!
								if ( string.IsNullOrEmpty(result) )
								{
									// Upload reports success with an empty string. Null, or any
									// message, marks ErrorHappened.
									if ( result == null )
										ErrorHappened = true;
									else
										UploadedSomething = true;
								}
								else
									ErrorHappened = true;
							}
							catch ( Exception ex )
							{
								ErrorHappened = true;
								KeyServerInterface.ParseException(ex, prevJob + ": Upload failed with error. FileName: " + fileHandler.FileName + ", Size: " + fileHandler.FileSize + ", MD5: " + fileHandler.MD5);
							}
						}
						else
						{
							ConfigMetaData.LastUploadStatus.AddMessage("Uploader message: " + fileHandler.ActualFileName + "PDF File Was null", fileHandler.ActualFileName, Constants.STATUS_WARNING);
							fileHandler.Delete();
						}
					}
				}
				else
				{
					// When no image list came back, the file is left in place for a later run.
					ConfigMetaData.LastUploadStatus.AddMessage(prevJob + ": Image List from server came back null. Saving this image for next time", fileHandler.ActualFileName, Constants.STATUS_ERROR);
				}
				// Anything older than 30 Days, just kill
				if ( File.GetLastWriteTime(Constants.GetFullPath(new[] {Constants.DocumentsFolder, _FolderName, fileHandler.ActualFileName}, 0)) < DateTime.Today.AddDays(-30))
				{
					var oldFile = Constants.GetFullPath(new[] {Constants.DocumentsFolder, _FolderName, fileHandler.ActualFileName}, 0);
					File.Delete(oldFile); // XML File
					File.Delete(Path.ChangeExtension(oldFile, "pdf")); // PDF File
					File.Delete(Path.ChangeExtension(oldFile, null));
				}
				fileCount++;
				// Progress is files done over the total, so 3 of 12 shows 0.25.
				MainMenuIcon.OutputProgressPercent(fileCount / (float)TotalFilesToUpload);
			}
			return fileCount;
		}
		#endregion
	}


	[System.Xml.Serialization.XmlTypeAttribute("File")]
	public class FileHandler
	{
		[System.Xml.Serialization.XmlIgnoreAttribute]
		private int _FileSize = -1;

		private string _EventXML;
		private string _MD5;
		/// <summary>
		/// A new handler is named from the current time until a name is assigned.
		/// </summary>
		private string _FileName = DateTime.Now.ToString(Constants.ImageFilenameFormat);
		[System.Xml.Serialization.XmlElementAttribute("Name")]
		private string _ActualFileName;
		private string _FolderName;
		private bool _Deleted;
		private string _JobNo;
		private string _EventFileName;

		/// <summary>
		/// Holds a payload decoded from BASE64 during XML deserialization, until FolderName is set
		/// and it can be written to disk.
		/// </summary>
		public byte[] _Base64 = null;

		public string EventXML
		{
			get { return _EventXML; }
			set { _EventXML = value; }
		}

		public string MD5
		{
			get { return _MD5; }
			set { _MD5 = value; }
		}

        [System.Xml.Serialization.XmlIgnoreAttribute]
        public int FileSize 
		{
			get
			{
				// The first read loads the whole file through Value only to learn its length, then
				// caches it. A missing file keeps returning -1.
				int FSize = _FileSize;
				if ( FSize < 0 )
				{
					// Value is null when the file is missing, which leaves the size unknown.
					byte[] data = Value;
					if ( data != null )
					{
						FSize = data.Length;
						_FileSize = FSize;
					}
				}
				return FSize;
			}
            set
            {
                _FileSize = value;
            }
        }

		public string ActualFileName
		{
			get { return _ActualFileName; }
			set { _ActualFileName = value; }
		}

		public string FolderName
		{
			get { return _FolderName; }
			set
			{
				_FolderName = value;
				// Setting the folder flushes any pending payload through Value, and then writes
				// the XML side file with Save.
				if ( _Base64 != null )
				{
					Value = _Base64;
					_Base64 = null;
					Save(_FolderName);
				}
			}
		}

		public bool DeletedBool
		{
			get { return _Deleted; }
			set { _Deleted = value; }
		}

		[System.Xml.Serialization.XmlElementAttribute("Deleted")]
		public string DeletedString
		{
			get { return _Deleted.ToString(); }
			set
			{
				// Only a value whose first letter is t or T is true. An empty string throws,
				// because it has no first character.
				if ( value.ToLower()[0] == 't' )
					_Deleted = true;
				else
					_Deleted = false;
			}
		}

		public string CalcMD5(string folderName = "") 
		{
			// With no folder given, the hash is taken from Constants.FilesFolder, not from this
			// handler's folder.
			if ( string.IsNullOrEmpty(folderName) )
				folderName = Constants.FilesFolder;
			var Filename = Constants.GetFullPath(new[] { Constants.DocumentsFolder, folderName, FileName }, 0);
			var md5str = "";
			if ( File.Exists(Filename) )
			{
				using ( var md5 = new MD5CryptoServiceProvider() )
				using ( StreamReader sourceStream = new StreamReader(Filename) )
				{
					// The hash covers the file's raw bytes. A missing file gives an empty string.
					var md5Hash = md5.ComputeHash(sourceStream.BaseStream);
					md5str = Parse.ByteArrayToHexString(md5Hash);
				}
			}
			return md5str;
		}

		private void Load(string folderName = "")
		{
			_FolderName = folderName;
			string filename = Constants.GetFullPath(new[] { Constants.DocumentsFolder, _FolderName, FileName + ".xml" }, 0);
			// Falls back to the name with ".NotUploaded" added. If neither exists, nothing is
			// loaded.
			if ( !File.Exists(filename) ) filename += ".NotUploaded";
			if ( File.Exists(filename) )
			{
				StreamReader data = new StreamReader(filename);
				string xmldata = data.ReadToEnd();
				data.Close();
				data.Dispose();
				data = null;
				FromXML(xmldata);
			}
		}

		private void FromXML(string data)
		{
			string element;
			string parameter;
			string Base64Data = string.Empty;
			while ( data.Length > 2 )
			{
				data = XML.Parse(data, out element, out parameter);
				switch ( element )
				{
					case "File":
						FromXML(parameter);
						break;
					case "JobNo":
						JobNo = parameter;
						break;
					case "EventFileName":
						EventFileName = parameter;
						break;
					case "Name":
						if (!string.IsNullOrEmpty(_FileName))
						{
							// A BASE64 element seen before Name is written under the name current
							// at that point, before the name changes.
							if (Base64Data != "")
							{
								Value = Convert.FromBase64String(Base64Data);
								Save(_FolderName);
							}
						}
						_ActualFileName = parameter;
						// Only the last path segment is kept, so "C:\a\b.pdf" gives both the event
						// and file names "b.pdf".
						var X = parameter.Split(new[] { '\\', '/' });
						_EventFileName = X[X.Length - 1];
						_FileName = _EventFileName;
						break;
					case "ActualFileName":
						ActualFileName = parameter;
						break;
					case "EventXML":
						_EventXML = parameter;
						break;
					case "MD5":
						_MD5 = parameter;
						break;
					case "BASE64":
						Base64Data = parameter;
						break;
					default:
						Debug.Output("FileHandler: FromXML: " + Constants.UnknownXML + element);
						break;
				}
			}
			if ( !string.IsNullOrEmpty(Base64Data) )
			{
				// Any payload is written under the final FileName once all elements are read.
				Value = Convert.FromBase64String(Base64Data);
				Base64Data = "";
			}
		}

		/// <summary>
		/// detailType true writes the File summary, and false writes the event form. SetForUpload
		/// false adds AwaitingUploadString to the name, which SetForUpload() later renames away.
		/// </summary>
		public void Save(string folderName = "", bool detailType = true, bool SetForUpload = true)
		{
			_FolderName = folderName;
			string filename = Constants.GetFullPath(new[] { Constants.DocumentsFolder, _FolderName, FileName + ".xml" }, 1);
			if ( !SetForUpload ) filename += Constants.AwaitingUploadString;
			var aWriter = new StreamWriter(filename, false);
			aWriter.Write(ToXML("", detailType));
			aWriter.Close();
			if ( FileNames != null )
			{
				if ( FileNames.Length > 0 )
				{
					foreach ( string name in FileNames )
					{
						string shortName = name;
						string[] parts = name.Split(new[] { '\\', '/' });
						if ( parts.Length > 0 ) shortName = parts[parts.Length - 1];
						// Each extra name that differs from FileName gets a copy of the main XML
						// file. _FileName and _ActualFileName are left pointing at the last such
						// name.
						if ( shortName != FileName )
						{
							_FileName = shortName;
							_ActualFileName = name;
							string copyFilename = Constants.GetFullPath(new[] { Constants.DocumentsFolder, _FolderName, shortName + ".xml" }, 1);
							aWriter = new StreamWriter(copyFilename, false);
							aWriter.Write(ToXML("", detailType));
							aWriter.Close();
							// The freshly written copy is replaced with a copy of the main file,
							// so each extra XML file matches the first.
							if ( File.Exists(copyFilename) ) File.Delete(copyFilename);
							if ( File.Exists(filename) ) File.Copy(filename, copyFilename);
						}
					}
				}
			}
		}

		public void SetForUpload()
		{
			// Does nothing if the plain XML file already exists or the awaiting file is missing.
			string filename = Constants.GetFullPath(new[] { Constants.DocumentsFolder, _FolderName, FileName + ".xml" }, 1);
			if ( !File.Exists(filename) )
			{
				string awaitingFilename = filename + Constants.AwaitingUploadString;
				if ( File.Exists(awaitingFilename) )
				{
					File.Move(awaitingFilename, filename);
				}
			}
		}

		public string JobNo
		{
			get { return _JobNo; }
			set { _JobNo = value; }
		}

		public string EventFileName
		{
			get { return _EventFileName; }
			set { _EventFileName = value; }
		}

        [System.Xml.Serialization.XmlElementAttribute("Name")]
        public string[] FileNames { get; set; }


		public string Upload(string FileDescription = "Courtesy Car Customer Agreement")
		{
			string returnResult = null;
			// Both the event XML (as UTF-8) and the file bytes are sent as base64. Callers check
			// Value for null first.
			string eventData = Convert.ToBase64String(Encoding.UTF8.GetBytes(_EventXML));
			returnResult = KeyServerInterface.UploadPDF(_JobNo, Convert.ToBase64String(Value), eventData, _EventFileName, FileDescription, false);
			return returnResult;
		}

		public FileHandler()
		{
			_FolderName = Constants.DocumentsFolder;
		}

		public FileHandler(string FullFileNameAndPath)
		{
			string[] workStr = FullFileNameAndPath.Split(new[] { '\\', '/' });
			_FileName = workStr[workStr.Length - 1];
			// The folder is cut at whichever separator comes last, so both Windows and Unix style
			// paths work.
			if ( FullFileNameAndPath.LastIndexOf('\\') > FullFileNameAndPath.LastIndexOf('/') )
				_FolderName = FullFileNameAndPath.Substring(0, FullFileNameAndPath.LastIndexOf("\\"));
			else
				_FolderName = FullFileNameAndPath.Substring(0, FullFileNameAndPath.LastIndexOf("/"));
			StreamReader sr = new StreamReader(FullFileNameAndPath);
			string data = sr.ReadToEnd();
			FromXML(data);
		}

		public FileHandler(string data, string xml, string jobNo, string fileName, string folderName = "")
		{
			_FolderName = folderName;
			_EventXML = xml;
			_JobNo = jobNo;
			_EventFileName = fileName;
			// The payload is written under the default time-based name, and then its XML is saved
			// in summary form.
			Value = Convert.FromBase64String(data);
			Save(_FolderName);
		}

		public FileHandler(byte[] data, string xml, string jobNo, string fileName, string folderName = "", bool SetForUpload = true)
		{
			_FolderName = folderName;
			_EventXML = xml;
			_JobNo = jobNo;
			_EventFileName = fileName;
			Value = data;
			// Saves the event form rather than the summary, and can park it as awaiting upload.
			Save(_FolderName, false, SetForUpload);
		}

		public FileHandler(string data, string folderName = "")
		{
			_FolderName = folderName;
			// A string under 100 characters that names an existing file in the folder is taken as
			// a file name, and anything else as content.
			if ( data.Length < 100 && File.Exists(Constants.GetFullPath(new[] { Constants.DocumentsFolder, _FolderName, data }, 0)) )
			{
				_FileName = data;
				// A three-letter extension is stripped, so "abc.xml" gives "abc", which Load then
				// reads as "abc.xml"; "a.jpeg" keeps its extension.
				if ( _FileName.Substring(_FileName.Length - 4, 1) == "." )
					_FileName = _FileName.Substring(0, _FileName.LastIndexOf("."));
				_ActualFileName = data;
				Load(_FolderName);
			}
			else
			{
				// Check if actually XML data here
				if ( data.Length > 25 )
				{
					// XML with BASE64 or MD5 is parsed and saved, content with an Event tag is
					// left alone, and anything else is decoded as base64 bytes. Data of 25
					// characters or fewer that is not a file sets nothing.
					if ( data.Contains("<BASE64>") || data.Contains("<MD5>") )
					{
						FromXML(data);
						Save(_FolderName);
					}
					else
						if ( data.Contains("<Event>") )
						{
						}
						else
							// Base64 Value
							Value = Convert.FromBase64String(data);
					data = "";	// Drop Base64 String to reduce memory footprint
				}
			}
		}

		public FileHandler(byte[] data, string folderName = "")
		{
			_FolderName = folderName;
			Value = data;
		}

		/// <summary>
		/// The payload is removed only on request. The awaiting-upload XML is removed only when the
		/// plain XML file also exists.
		/// </summary>
		public void Delete(bool DeleteFileAsWell = false)
		{
			string filename = Constants.GetFullPath(new[] { Constants.DocumentsFolder, _FolderName, FileName }, 1);
			if ( DeleteFileAsWell && File.Exists(filename) ) 
				File.Delete(filename);

			filename = Constants.GetFullPath(new[] { Constants.DocumentsFolder, _FolderName, FileName + ".xml" }, 1);
			if ( File.Exists(filename) )
			{
				File.Delete(filename);
				File.Delete(filename + Constants.AwaitingUploadString);
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("BASE64")]
		public string Base64
		{
			get
			{
				// Returns empty when no file named _ActualFileName exists in the folder. Otherwise
				// it returns the bytes that Value reads under FileName.
				if ( File.Exists(Constants.GetFullPath(new[] { Constants.DocumentsFolder, _FolderName, _ActualFileName }, 0)) )
					return Convert.ToBase64String(Value);
				else
					return "";
			}
			set
			{
				// Decoding only stores the bytes. They reach disk when FolderName is set.
				_Base64 = Convert.FromBase64String(value);
			}
		}

		public byte[] Value
		{
			get
			{
				byte[] returnValue = null;

				// Reads the whole file on every access and refreshes the cached size. It returns
				// null when the file is missing.
				var filename = Constants.GetFullPath(new[] { Constants.DocumentsFolder, _FolderName, FileName }, 1);
				if ( File.Exists(filename) )
				{
					FileStream fileToProcess = new FileStream(filename, FileMode.Open, FileAccess.Read);
					returnValue = new byte[fileToProcess.Length];
					_FileSize = (int)fileToProcess.Length;
					fileToProcess.Read(returnValue, 0, (int)fileToProcess.Length);
					fileToProcess.Close();
				}
				return returnValue;
			}
			set
			{
				// Null is ignored. Otherwise any existing file is overwritten, and write errors
				// are logged rather than thrown.
				if ( value != null )
				{
					var filename = Constants.GetFullPath(new[] { Constants.DocumentsFolder, _FolderName, _FileName }, 1);
					try
					{
						FileStream fileToUpload = new FileStream(filename, FileMode.Create, FileAccess.Write);
						fileToUpload.Write(value, 0, value.Length);
						fileToUpload.Close();
					}
					catch ( Exception ex )
					{
						ConfigMetaData.LastUploadStatus.AddMessage("File Handling Error: " + ex.Message + ": " + ex.StackTrace, _FileName, Constants.STATUS_ERROR);
					}
				}
			}
		}

		public string ToXML(string Offset = "", bool OutputFileData = false)
		{
			string result = string.Empty;
			if ( OutputFileData )
			{
				result = result + Offset + @"<File>" + "\n";
				if (FileNames != null)
				{
					// The first FileNames entry is preferred as the Name, with _FileName as the
					// fallback.
					if (FileNames.Length > 0)
						result = result + Offset + "\t<Name>" + FileNames[0] + "</Name>\n";
					else
						result = result + Offset + "\t<Name>" + _FileName + "</Name>\n";
				}
				else
					result = result + Offset + "\t<Name>" + _FileName + "</Name>\n";
				if ( string.IsNullOrEmpty(_ActualFileName) )
					result = result + Offset + "\t<ActualFileName>" + _FileName + "</ActualFileName>\n";
				else
					result = result + Offset + "\t<ActualFileName>" + _ActualFileName + "</ActualFileName>\n";
				if ( !string.IsNullOrEmpty(_MD5) )
					result = result + Offset + "\t<MD5>" + _MD5 + "</MD5>\n";
				if ( !string.IsNullOrEmpty(_JobNo) )
					result = result + Offset + "\t<JobNo>" + _JobNo + "</JobNo>\n";

				result = result + Offset + @"</File>" + "\n";
			}
			else
			{
				// The event form has no enclosing element. Each line is indented one tab past
				// Offset, and EventXML is inserted as is.
				result = result + Offset + "\t<JobNo>" + JobNo + "</JobNo>\n";
				result = result + Offset + "\t<MD5>" + _MD5 + "</MD5>\n";
				result = result + Offset + "\t<EventFileName>" + EventFileName + "</EventFileName>\n";
				result = result + Offset + "\t<EventXML>\n" + EventXML + "\t</EventXML>\n";
			}
			return result;
		}

		public string FileName
		{
			get { return _FileName; }
			set
			{
				string Working;
				Working = value;
				// Any directory part is dropped, so "x/y\\z.pdf" is stored as "z.pdf".
				if ( Working.Contains("\\") || Working.Contains("/") )
				{
					string[] Parts = Working.Split(new[] { '\\', '/' });
					Working = Parts[Parts.Length - 1];
				}
				_FileName = Working;
			}
		}
	}
}
