/*
 * Represents one captured or imported picture with its descriptive metadata and moves it between
 * bitmaps, files and XML. Constructors build it from a content URI, raw JPEG bytes, a camera
 * image, a saved file or XML text, scaling and rotating bitmaps through scaleDown and
 * RotateBitmap. ToXML writes the metadata that the string constructor reads back. Save encrypts
 * that XML into a file beside the image, and the string constructor decrypts it.
 * PhotoFromKeyServerData and the XmlSerializer attributes handle a second set of element names,
 * such as OrigFN and CategoryID.
 */
using System;
using InterfaceLayer;
using System.IO;

using Android.Graphics;
using Android.App;
using Android.Content;



using System.Xml.Serialization;
using System.Xml;
using Android.Provider;
using Android.Net;
using Android.Database;

namespace uk.co.RenbeFen
{
	[XmlType("YAI")]
	public class Photo
	{
		Url _URL;
		DateTime _PhotoDate = DateTime.MinValue;
		[XmlIgnore][System.Xml.Serialization.SoapIgnore]
		Image _Image = null;
		String _PhotoFileName = String.Empty;
		String _PhotoUserName = String.Empty;
		String _Notes = String.Empty;
		String _Category = String.Empty;
		String _CategoryName = String.Empty;
		Boolean _RecordView = false;
		String _Caption = String.Empty;
		int _Orientation = 0;
		int _PageCount = 1;
		bool _EstimateImage = false;
		bool _SavedToImageLibrary = false;

		string _MD5 = String.Empty;
		string _JobNo = String.Empty;
		bool _DeleteFlag = false;

		public Photo(Android.Net.Uri inputUri, Android.App.Activity a, bool nothing)
		{
			int orientation=-1;

			// Orientation stays -1 when the query returns no row, and the cursor is closed in
			// finally even if reading fails.
			ICursor cursor = ConfigMetaData.MainActivity.ContentResolver.Query(inputUri, new[] { MediaStore.Images.ImageColumns.Orientation,
				MediaStore.Images.ImageColumns.Size}, null, null, null);
			try
			{
				if (cursor.MoveToFirst())
				{
					orientation = cursor.GetInt(0);
				}
			}
			finally
			{
				cursor.Close();
			}
			Bitmap bmp1 = MediaStore.Images.Media.GetBitmap(((Context)a).ContentResolver, inputUri);
			// Both copies are made from the original bitmap: the full image fits within 1300
			// pixels and the thumbnail within 200, each keeping the aspect ratio.
			Bitmap fullBmp = scaleDown(bmp1, 1300f, true);
			Bitmap thumbBmp = scaleDown(bmp1, 200f, true);
			Image=new InterfaceLayer.Image(RotateBitmap(fullBmp, orientation));
			Image.Thumbnail = RotateBitmap(thumbBmp, orientation);
			bmp1.Recycle();
			fullBmp.Recycle();
		}

		public Photo(byte[] jpegData, int rotation)
		{
			int orientation = 90;
			switch (rotation)
			{
				case 2: orientation = 270; break;
				case 3: orientation = 0; break;
				case 4: orientation = 180; break;
				default: break;
			}
			Bitmap bmp = BitmapFactory.DecodeByteArray(jpegData, 0, jpegData.Length);

			Bitmap mutableBitmap = null;

			if (bmp!=null)
			{
				// Only images whose longer side exceeds 1300 pixels are scaled; a 4000 x 3000
				// frame gets a ratio of 0.325 and becomes 1300 x 975.
				if (Math.Max(bmp.Width, bmp.Height) > 1300)
				{
					mutableBitmap = scaleDown(bmp, 1300f, true);
				}
				else
				{
					mutableBitmap = bmp;
				}
				// The angle passed to RotateBitmap is rotation plus ConfigMetaData.CameraRotation,
				// in degrees.
				Image=new InterfaceLayer.Image(RotateBitmap(mutableBitmap, rotation + ConfigMetaData.CameraRotation));
				mutableBitmap.Recycle();
				bmp.Recycle();
				jpegData = null;
				System.GC.Collect();
			}
			bmp?.Recycle();
			jpegData = null;

			Notes = "";
			PhotoDate = DateTime.Now;
			// The file name is a 14-digit timestamp running from the year to the second, followed
			// by .jpg.
			PhotoFileName = PhotoDate.ToString("yyyyMMddHHmmss") + ".jpg";
			PhotoUserName = ConfigMetaData.UserName;
			Category = ConfigMetaData.DefaultImageCategory;
			Orientation = 0;  //being handled by the rotation calculation now.
		}

		public Photo(Android.Media.Image image, int rotation)
		{
			_Notes = "";
			_PhotoDate = DateTime.Now;
			// PhotoDate reads _PhotoDate, so the date must be assigned on the line above before
			// the file name is built.
			_PhotoFileName = PhotoDate.ToString(Constants.ImageFilenameFormat) + ".jpg";
			_PhotoUserName = ConfigMetaData.UserName;
			_Category = ConfigMetaData.DefaultImageCategory;
			_Orientation = 0;  //being handled by the rotation calculation now.
			int orientation = 90;
			switch (rotation)
			{
				case 2: orientation = 270; break;
				case 3: orientation = 0; break;
				case 4: orientation = 180; break;
				default: break;
			}
			// Only the first plane is read; its whole capacity is copied into a byte array and
			// decoded as a JPEG.
			Java.Nio.ByteBuffer buffer = image.GetPlanes()[0].Buffer;
			byte[] jpegData = new byte[buffer.Capacity()];
			buffer.Get(jpegData);
			Bitmap bmp = BitmapFactory.DecodeByteArray(jpegData, 0, jpegData.Length);

			Bitmap mutableBitmap = null;

			if (bmp!=null)
			{
				if(Math.Max(bmp.Width,bmp.Height)>1300)
				{
					mutableBitmap = scaleDown(bmp, 1300f, true);
				}
				else
				{
					mutableBitmap = bmp;
				}
				Image=new InterfaceLayer.Image(RotateBitmap(mutableBitmap, rotation + ConfigMetaData.CameraRotation));
				mutableBitmap.Recycle();
				bmp.Recycle();
				jpegData = null;
				System.GC.Collect();
			}
		}

		public static Bitmap scaleDown(Bitmap realImage, float maxImageSize,
		   bool filter)
		{
			// The smaller of the two ratios brings the longer side to maxImageSize: 2600 x 1300
			// with a limit of 1300 gives 0.5 and 1300 x 650. Smaller images are enlarged, so 100 x
			// 50 with a limit of 200 becomes 200 x 100.
			float ratio = Math.Min(
				(float)maxImageSize / realImage.Width,
				(float)maxImageSize / realImage.Height);
			int width = (int)Math.Round((float)(ratio * realImage.Width));
			int height = (int)Math.Round((float)(ratio * realImage.Height));

			Bitmap newBitmap = Bitmap.CreateScaledBitmap(realImage, width,
				height, filter);
			return newBitmap;
		}

		public static Bitmap RotateBitmap(Bitmap input, int orientation)
		{
			// A zero angle returns the input instance itself, so recycling either one recycles
			// both.
			if (orientation == 0)
				return input;
			Matrix matrix = new Matrix();
			matrix.PostRotate(orientation);
			// Any other angle produces a new filtered bitmap; for 90 or 270 its width and height
			// are swapped.
			Bitmap bmRotated = Bitmap.CreateBitmap(input, 0, 0, input.Width, input.Height, matrix, true);
			return bmRotated;
		}

		public void Recycle()
		{
			Image.Recycle();
		}


		public string SaveHTML(string inputuri)
		{
			// The page is named after the image file plus .html and is written to the images
			// folder, replacing any earlier page; only the name is returned, not the full path.
			string OutputFileName = _Image.FileName + ".html";

			StreamWriter tw = new StreamWriter(Constants.GetFullPath(new string[] { Constants.DocumentsFolder, Constants.ImagesFolder, OutputFileName }), false);
			tw.WriteLine("<head>");
			tw.WriteLine("<title>"+_Caption+"</title>");
			tw.WriteLine("</head>");
			tw.WriteLine("<body>");
			tw.WriteLine("<img src='"+_Image.FileName+"'/>");
			tw.WriteLine("</body>");
			tw.Close();
			return OutputFileName;
		}
		public Photo()
		{
		}

		public Photo(Image sourceImage)
		{
			_Image = sourceImage;
			_PhotoFileName = sourceImage.FileName;
		}

		public Photo(BuiltInImage sourceImage)
		{
			_Image = new Image(sourceImage.Value);
		}

		public Photo(string data, bool metadataOnly = false)
		{
			string element, inner;
			// Text under 30 characters is taken as a file name in the images folder. The file is
			// decrypted with the AES key, or read as plain text if opening or decrypting throws.
			if (data.Length < 30)
			{
				// Assume it's a filename and read the file first...
				String FullPath = Constants.GetFullPath(new string[] { Constants.DocumentsFolder, Constants.ImagesFolder, data });
				String fileContents = null;

				try
				{
					FileStream fileStream = new FileStream(FullPath, FileMode.Open, FileAccess.Read);
					fileContents = Encryption.AES.DecryptToString(fileStream, Certificates.GetAESKey());
				}
				catch (Exception)
				{
					//file is not encrypted
					StreamReader sr = new StreamReader(FullPath);
					fileContents = sr.ReadToEnd();
					sr.Close();
				}
				data = "";
				if (fileContents != null)
				{
					// Each Parse result is fed back in, so the loop stops once two or fewer
					// characters remain; only the inner text of a Photo element is kept.
					while (fileContents.Length > 2)
					{
						fileContents = XML.Parse(fileContents, out element, out inner);
						switch (element)
						{
							case "Photo":
								data = inner;
								break;
							default:
								Debug.Output("Photo: Import XML From File: Unknown Parameter Name: " + element);
								break;
						}
					}
					// Maybe it wasn't a filename but some actual data?
					if (data == "") data = FullPath;
				}
				else
				{
					// Maybe it wasn't a filename but some actual data?
					data = FullPath;
				}
			}
			// Each recognised element sets one field. A nested Photo element is parsed recursively
			// and merged through CopyPhoto, and unknown names are only logged.
			while (data.Length > 2)
			{
				data = XML.Parse(data, out element, out inner);
				switch (element)
				{
					case "Photo": CopyPhoto(new Photo(inner)); break;
					case "PhotoDate": _PhotoDate = SystemUtils.StringToDateTime(inner); break;
					case "PhotoFileName": _PhotoFileName = inner; break;
					case "UserName": _PhotoUserName = inner; break;
					case "URL": _URL = new Url(inner); break;
					case "Caption": _Caption = inner; break;
					case "Notes": _Notes = inner; break;
					case "Category": _Category = inner; break;
					case "CategoryName": _CategoryName = inner; break;
					// ToXML writes the image's file name into this element; metadataOnly is passed
					// through to the Image constructor.
					case "ImageData": _Image = new Image(inner, metadataOnly); break;
					// Convert.ToBoolean accepts only True or False, in any case and with
					// surrounding white space, and throws FormatException on anything else.
					case "RecordView": _RecordView = Convert.ToBoolean(inner); break;
					case "JobNo": _JobNo = inner; break;
					case "EstimateImage": _EstimateImage = Convert.ToBoolean(inner); break;
					case "SavedToImageLibrary": _SavedToImageLibrary = Convert.ToBoolean(inner); break;
					case "DeleteFlag": _DeleteFlag = Convert.ToBoolean(inner); break;
					default:
						Debug.Output("Photo: " + Constants.UnknownXML + element);
						break;
				}
			}
		}


		public Photo(Url inputURL)
		{
			_URL = inputURL;
			_Image = new Image(inputURL);
		}


		public void CopyPhoto(Photo input)
		{
			// Orientation, PageCount, MD5, SavedToImageLibrary and DeleteFlag are not copied and
			// keep their current values.
			Caption = input.Caption;
			PhotoDate = input.PhotoDate;
			PhotoFileName = input.PhotoFileName;
			PhotoUserName = input.PhotoUserName;
			URL = input.URL;
			Notes = input.Notes;
			Category = input.Category;
			CategoryName = input.CategoryName;
			Image = input.Image;
			RecordView = input.RecordView;
			JobNo = input.JobNo;
			EstimateImage = input.EstimateImage;
		}


		/// <summary>
		/// Field order here does not need to match the parser, which dispatches by element name.
		/// PageCount and DeleteFlag are not written.
		/// </summary>
		public string ToXML(string Offset = "", bool PerformConversion = false)
		{
			// Offset prefixes every line so the block can nest inside a parent document.
			// PerformConversion is passed to Parse.ToXML for each text field, while the date, the
			// URL value and the booleans are written without it.
			string outputData = string.Empty;
			outputData += Offset + "<Photo>\n";
			outputData += Offset + "\t<PhotoDate>" + SystemUtils.DateTimeToString(_PhotoDate) + "</PhotoDate>\n";
			outputData += Offset + "\t<PhotoFileName>" + Parse.ToXML(_PhotoFileName, PerformConversion) + "</PhotoFileName>\n";
			outputData += Offset + "\t<UserName>" + Parse.ToXML(_PhotoUserName, PerformConversion) + "</UserName>\n";
			// URL and ImageData are left out when null, so reading the output back leaves those
			// fields unset.
			if (_URL != null) outputData += Offset + "\t<URL>" + _URL.Value + "</URL>\n";
			outputData += Offset + "\t<Caption>" + Parse.ToXML(_Caption, PerformConversion) + "</Caption>\n";
			outputData += Offset + "\t<Notes>" + Parse.ToXML(_Notes, PerformConversion) + "</Notes>\n";
			outputData += Offset + "\t<Category>" + Parse.ToXML(_Category, PerformConversion) + "</Category>\n";
			outputData += Offset + "\t<CategoryName>" + Parse.ToXML(_CategoryName, PerformConversion) + "</CategoryName>\n";
			if (_Image != null) outputData += Offset + "\t<ImageData>" + Parse.ToXML(_Image.FileName, PerformConversion) + "</ImageData>\n";
			outputData += Offset + "\t<EstimateImage>" + _EstimateImage.ToString() + "</EstimateImage>\n";
			outputData += Offset + "\t<JobNo>" + Parse.ToXML(_JobNo, PerformConversion) + "</JobNo>\n";
			outputData += Offset + "\t<RecordView>" + _RecordView.ToString() + "</RecordView>\n";
			outputData += Offset + "\t<SavedToImageLibrary>" + _SavedToImageLibrary.ToString() + "</SavedToImageLibrary>\n";
			outputData += Offset + "</Photo>\n";
			return outputData;
		}


		public static Photo PhotoFromKeyServerData(string data, bool metadataOnly = false)
		{
			Photo returnPhoto = new Photo();
			while (data.Length > 2)
			{
				string element, inner;
				data = XML.Parse(data, out element, out inner);
				// Element names follow the key server's set. Unknown names are skipped silently,
				// and RecordView and Record set the same flag, so whichever comes later wins.
				switch (element)
				{
					case "Caption": returnPhoto.Caption = inner; break;
					case "Thumbnail": returnPhoto.Image = new Image(inner, metadataOnly); break;
					case "ImageID": returnPhoto.URL = new Url(inner); break;
					case "OrigFN": returnPhoto.PhotoFileName = inner; break;
					case "Notes": returnPhoto.Notes = inner; break;
					// Convert.ToInt32 throws on non-numeric text, which ends the whole parse.
					case "PageCount": returnPhoto.PageCount = Convert.ToInt32(inner); break;
					case "CategoryID": returnPhoto._Category = inner; break;
					case "CategoryName": returnPhoto._CategoryName = inner; break;
					case "EstimateImage": returnPhoto._EstimateImage = Convert.ToBoolean(inner); break;
					case "RecordView":
						returnPhoto._RecordView = Convert.ToBoolean(inner);
						break;
					case "Record":
						returnPhoto._RecordView = Convert.ToBoolean(inner);
						break;

					default:
						break;
				}
			}
			// Runs once after all elements are parsed, adding a single "Estimate - " prefix.
			if (returnPhoto._EstimateImage)
			{
				returnPhoto._CategoryName = "Estimate - " + returnPhoto._CategoryName;
			}
			return returnPhoto;
		}


		public string UploadImage()
		{
			// A new KeyServerJob carries only this photo's job number to the upload call, and the
			// call's result string is returned unchanged.
			KeyServerJob k = new KeyServerJob();
			k.JobNo = _JobNo;
			string result = KeyServerInterface.UploadImage(k, this);
			return result;
		}


		public DateTime ImageCreatedDate()
		{
			// Tries the stored file name, then that name plus .jpg, then the name with an xml
			// extension, and finally the image's own file name.
			string ImagesPath = Constants.GetFullPath(new string[] { Constants.DocumentsFolder, Constants.ImagesFolder, _PhotoFileName });
			if (File.Exists(ImagesPath))
				return File.GetLastWriteTime(ImagesPath);
			ImagesPath += ".jpg";
			if (File.Exists(ImagesPath))
				return File.GetLastWriteTime(ImagesPath);
			ImagesPath = Constants.ChangeFileExtension(Constants.GetFullPath(new string[] { Constants.DocumentsFolder, Constants.ImagesFolder, _PhotoFileName }), "xml");
			// With no Image, the xml path is used even when it is missing; File.GetLastWriteTime
			// then returns its fixed value for absent files instead of throwing.
			if(File.Exists(ImagesPath) || Image==null)
				return File.GetLastWriteTime(ImagesPath);

			ImagesPath = Constants.GetFullPath(new string[] { Constants.DocumentsFolder, Constants.ImagesFolder, Image.FileName });
			return File.GetLastWriteTime(ImagesPath);
		}


		public string ImageViewed(string UserName)
		{
			string result = KeyServerInterface.AddImageViewedComment(_URL.Value, _Caption, UserName);
			return result;
		}



		/// <summary>
		/// Has the image been saved currently on the device?
		/// </summary>
		public bool IsSaved
		{
			get
			{
				// The last three characters of the image file name are replaced with xml, so
				// abc.jpg maps to abc.xml; a name shorter than three characters throws.
				string ImagesPath = Constants.GetFullPath(new string[] { Constants.DocumentsFolder, Constants.ImagesFolder,
				_Image.FileName.Substring(0,_Image.FileName.Length-3)+"xml"},true);
				return File.Exists(ImagesPath);
			}
		}


		/// <summary>
		/// Saves this image on the device.
		/// </summary>
		public void Save()
		{
			if(Image!=null)
			{
				if(Image.FileName!=null)
				{
					// FileMode.Create overwrites any earlier metadata file. The XML from ToXML is
					// encrypted with the same AES key the string constructor uses to read it back.
					String path = Constants.GetFullPath(new string[] { Constants.DocumentsFolder, Constants.ImagesFolder, _Image.FileName.Substring(0, _Image.FileName.Length - 3) + "xml" }, true);
					FileStream fs = new FileStream(path, FileMode.Create);
					Encryption.AES.Encrypt(ToXML(), fs, Certificates.GetAESKey());
					fs.Close();
				}
			}
		}


		public void Delete(bool DeleteFileAsWell=false)
		{
			// Only the image is deleted, and only when one is set.
			if(Image!=null)
			{
				Image.Delete();
			}
		}

		
		[XmlElement("PhotoDate")]
		public DateTime PhotoDate { get { return _PhotoDate; } set { _PhotoDate = value; } }

		[XmlElement("Thumbnail")]
		public string ThumbnailBase64 { 
			// Reading always gives an empty string; setting decodes the text into a new Image with
			// metadataOnly false.
			get { return ""; } 
			set { Image = new Image(value, false); } 
								}
		/// <summary>
		/// Reading serializes the current image through ToBase64 with an argument of 0 and throws
		/// when Image is null; values assigned to this property are discarded.
		/// </summary>
		[XmlElement("Image")][System.Xml.Serialization.SoapElement("Image")]
		public string ImageBase64 { get { return Image.ToBase64(0f); } set { } }
		[XmlIgnore][System.Xml.Serialization.SoapIgnore]
		public InterfaceLayer.Image Image { get { return _Image; } set { _Image = value; } }

		[XmlElement("UserName")]
		public string PhotoUserName { get { return _PhotoUserName; } set { _PhotoUserName = value; } }
		[XmlElement("OrigFN")]
		public string PhotoFileName { get { return _PhotoFileName; } set { _PhotoFileName = value; } }
		/// <summary>
		/// The getter returns an empty string, and the setter replaces the URL with one built from
		/// the value.
		/// </summary>
		[XmlElement("ImageID")]
		public string ImageID { get { return ""; } set { _URL = new Url(value); } }
		/// <summary>
		/// Leading newline characters are stripped on assignment; other leading white space stays.
		/// </summary>
		[XmlElement("Notes")]
		public string Notes { get { return _Notes; } set { _Notes = value.TrimStart('\n'); } }
		[XmlElement("CategoryID")]
		public string Category { get { return _Category; } set { _Category = value; } }
		[XmlElement("CategoryName")]
		public string CategoryName { get { return _CategoryName; } set { _CategoryName = value; } }
		[XmlElement("Caption")]
		public string Caption { get { return _Caption; } set { _Caption = value; } }
		[XmlElement("Orientation")]
		public int Orientation { get { return _Orientation; } set { _Orientation = value; } }
		[XmlElement("PageCount")]
		public int PageCount { get { return _PageCount; } set { _PageCount = value; } }
		[XmlElement("EstimateImage")]
		public bool EstimateImage { get { return _EstimateImage; } set { _EstimateImage = value; } }
		[XmlElement("RecordView")]
		public bool RecordView { get { return _RecordView; } set { _RecordView = value; } }
		/// <summary>
		/// Record is a second name for the RecordView flag, so both XML elements read and write the
		/// same field.
		/// </summary>
		[XmlElement("Record")]
		public bool Record { get { return _RecordView; } set { _RecordView = value; } }
		[XmlElement("JobNo")]
		public string JobNo { get { return _JobNo; } set { _JobNo = value; } }
		/// <summary>
		/// The hash is taken from Image the first time it is read while empty, then cached until it
		/// is set again.
		/// </summary>
		[XmlElement("MD5")]
		public string MD5 { get { if (String.IsNullOrEmpty(_MD5) && Image != null) _MD5 = Image.MD5;  return _MD5; } set { _MD5 = value; } }
		[XmlIgnore]
		public string SortOrder
		{
			get
			{
				string outs = string.Empty;
				string key = string.Empty;
				if (_EstimateImage)
					key += "1"; //Estimate Images come first
				else
					key += "0";

				key += _Category;
				outs += key;
				outs += _Caption;

				// The key is 1 for estimates or 0 otherwise, followed by the category. If the
				// caption contains a hyphen, the text after the first hyphen is left-padded with
				// zeros and cut to its last eight characters, so numeric suffixes of up to eight
				// digits compare by value. Category C with caption Wall-12 on a non-estimate gives
				// 0CWall00000012.
				if (_Caption.Contains("-"))
				{
					string prefix = _Caption.Substring(0, _Caption.IndexOf("-"));
					string suffix = _Caption.Substring(_Caption.IndexOf("-"));
					if (suffix.Length > 1)
						suffix = suffix.Substring(1);
					else
						suffix = "";
					suffix = "0000000000" + suffix;
					suffix = suffix.Substring(suffix.Length - 8);

					outs = key + prefix + suffix;

				}
				return outs;
			}
		}

		[XmlIgnore]
		public bool DeleteFlag { get { return _DeleteFlag; } set { _DeleteFlag = value; } }

		public Url URL { get { return _URL; } set { _URL = value; } }
	}

}
