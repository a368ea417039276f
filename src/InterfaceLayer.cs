/*
 * Android helpers shared across the app's screens: text parsing and formatting, hex and HTML
 * conversion, a small XML element reader, colours and named theme colours, screen metrics,
 * preference storage and drawing of job status icons. Image keeps each picture as a JPEG file in
 * the app's personal images folder, so setting Value writes and recycles a bitmap while reading
 * Value decodes a new one, and MD5 and Thumbnail both read that file. Rect and Color rebuild
 * themselves from tagged text by calling a Parse method in a loop that consumes one element per
 * call. Static caches hold the display, its DPI, the chevron bitmap and a preferences editor, and
 * preference writes persist only once CommitPreferences succeeds. Many helpers reach the platform
 * through ConfigMetaData.MainActivity, so it needs to be set before they run.
 */
using System;
using System.Globalization;
using System.Drawing;
using Android.Graphics;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Runtime.InteropServices;
using Android.Graphics.Drawables;
using System.Threading.Tasks;
using Android.Database;
using Android.Provider;
using Android.Content;
using Android.Media;
using Java.Nio;
using static Android.Widget.Filter;
using static Android.Graphics.Paint;
using Android.Widget;
using static InterfaceLayer.VisualElements;
using Bitmap = Android.Graphics.Bitmap;
using System.Runtime;
using Android.OS;
using Android.App;
using Android.Views;
using Android.Runtime;

namespace InterfaceLayer
{
	using uk.co.RenbeFen;

		/// <summary>
		/// Holds the light and dark style identifiers; their underlying values 0 and 1 are used by
		/// Theme as indexes into each ThemeColor's Colors array, so a new member needs a matching
		/// entry in every pair.
		/// </summary>
		public class Style
		{
			public enum StyleType
			{
				Light = 0,
				Dark
			}


			/// <summary>
			/// Returns the same array instance it was given, with no changes made to it.
			/// </summary>
			public static float[] ProcessColor(float[] input, bool alternateColor = false)
			{
				return input;
			}
		}


		/// <summary>
		/// Extension and static helpers that turn text read from data into numbers, booleans, dates
		/// and hex, and back; the numeric parsers all strip quotes through ToString first and give
		/// 0 rather than throwing when parsing fails.
		/// </summary>
		public static class Parse
		{
			/// <summary>
			/// Measures with the given Paint. If the text is too wide, an ellipsis is added, and
			/// then each pass keeps all but the last four characters (the three dots and one letter
			/// of text) and adds the dots back, until the measured width fits. Text that already
			/// fits comes back unchanged.
			/// </summary>
			public static string ToLimitedString(this string input, Paint painter, float maxWidth)
			{
				string output = input;

				if (painter.MeasureText(output) > maxWidth)
				{
					output += "...";

					while (painter.MeasureText(output) > maxWidth)
					{
						output = output.Substring(0, output.Length - 4) + "...";
					}
				}
				return output;
			}
		
			/// <summary>
			/// Removes single quotes used as delimiters but keeps doubled ones as one literal
			/// apostrophe: doubled pairs move to a placeholder character first, lone quotes are
			/// removed, then the placeholder turns back into a single quote. For example 'it''s'
			/// becomes it's. A null input throws because Replace is called on it.
			/// </summary>
			public static string ToString(string input)
			{
				string output = input.Replace("''", "ﾘ").Replace("'", "").Replace("ﾘ", "'");
				return output;
			}
			/// <summary>
			/// Anything TryParse rejects, including an empty string, gives 0, so a stored 0 and a
			/// failed parse look the same to callers.
			/// </summary>
			public static int ToInteger(this string input)
			{
				int output = 0;
				int.TryParse(ToString(input), out output);
				return output;
			}
			/// <summary>
			/// Same 0 fallback as ToInteger; TryParse uses the current culture here, so the decimal
			/// separator it accepts follows the device settings.
			/// </summary>
			public static float ToFloat(this string input)
			{
				float output = 0;
				float.TryParse(ToString(input), out output);	
				return output;
			}
			/// <summary>
			/// Exactly true or false, in any case, goes through Convert.ToBoolean; anything else is
			/// true only when its first letter is y or Y, so Yes and y give true while No, 1 and an
			/// empty string give false.
			/// </summary>
			public static bool ToBool(this string input)
			{
				bool output = false;
				if ((input.ToLower() == "true") || (input.ToLower() == "false"))
					output = Convert.ToBoolean(ToString(input));
				else
				{
					if (input.Length > 0)
						if (input.ToLower().Substring(0, 1) == "y")
							output = true;
				}
				return output;
			}
			public static string FromBool(bool input, string trueValue = "Yes", string falseValue = "No")
			{
				string output = null;

				if (input)
					output = trueValue;
				else
					output = falseValue;

				return output;
			}
			/// <summary>
			/// Both DateTime.MinValue and the OLE Automation zero date count as unset and give
			/// nullValue; FromTime below uses the same two checks.
			/// </summary>
			public static string FromDate(DateTime input, string nullValue = "")
			{
				string output = nullValue;
				if (input != DateTime.MinValue && input != DateTime.FromOADate(0))
				{
					output = input.ToString("dd/MM/yyyy");
				}

				return output;
			}
			public static string FromTime(DateTime input, string nullValue = "")
			{
				string output = nullValue;

				if (input != DateTime.MinValue && input != DateTime.FromOADate(0))
				{
					output = input.ToString("HH:mm");
				}

				return output;
			}
			/// <summary>
			/// Same quote stripping and 0 fallback as ToInteger and ToFloat.
			/// </summary>
			public static double ToDouble(string input)
			{
				double output = 0;
				double.TryParse(ToString(input), out output);
				return output;
			}
			public static string HTMLToString(string input)
			{

				string output = string.Empty;
			
				// Splitting on "&#" means every piece after the first is expected to start with a
				// decimal code and ';', e.g. "A&#38;B" gives "A" then "38;B" which becomes "&B".
				string[] splitStr = input.Split(new string[] { "&#" }, StringSplitOptions.None);

				foreach (string s in splitStr)
				{
					// An output that is still empty marks the first piece, which is copied as it
					// stands; every later piece needs a ';', because Substring with an index of -1
					// throws.
					if (output == string.Empty)
						output += s;
					else
					{
						string numString = s.Substring(0, s.IndexOf(";"));
						// Codes of four or more digits are dropped together with the rest of their
						// piece; shorter ones become one char by decimal value, e.g. 233 gives é.
						if (numString.Length < 4)
							output += ((char)Convert.ToInt32(numString)).ToString() + s.Substring(numString.Length + 1);
					}

				}
		
				return output;
			}

			/// <summary>
			/// Keeps only digits and dots, so signs, letters and currency symbols vanish: £12.50
			/// gives 12.5 and -3 gives 3. Text with no digits leaves an empty string, which fails
			/// the parse and gives NaN rather than 0.
			/// </summary>
			public static float StringToFloat(string input)
			{
				float output = 0.0f;
				string num = string.Empty;
				float converted;

				foreach (char c in input)
					if (Char.IsDigit(c) || c == '.')
						num += c;

				converted = 0;
				if (float.TryParse(num, out converted))
					output = converted;
				else
					output = float.NaN;

				return output;
			}

			/// <summary>
			/// Uses ASCII encoding, so any character outside 7-bit ASCII is encoded as '?'.
			/// </summary>
			public static byte[] ToByteArray(string str)
			{

				byte[] output = System.Text.Encoding.ASCII.GetBytes(str);

				return output;
			}

			/// <summary>
			/// Writes two uppercase hex digits per byte, high nibble first: 171 splits into 171 /
			/// 16 = 10 and 171 % 16 = 11, giving AB. An empty array gives an empty string; MD5
			/// below uses this for its 32-character hash text.
			/// </summary>
			public static string ByteArrayToHexString(this byte[] Input)
			{
				string output = string.Empty;

				foreach (byte toProcess in Input)
				{
					int LowerNibble = toProcess % 16;
					int UpperNibble = toProcess / 16;

					output += IntToHex(UpperNibble).ToString();
					output += IntToHex(LowerNibble).ToString();
				}

				return output;
			}

			/// <summary>
			/// Maps 0 to 15 onto a hex digit and anything else to 'X'; ByteArrayToHexString only
			/// passes nibbles, which stay within 0 to 15.
			/// </summary>
			static char IntToHex(int input)
			{
				char ReturnVal = 'X';

				switch (input)
				{
					case (0): ReturnVal = '0'; break;
					case (1): ReturnVal = '1'; break;
					case (2): ReturnVal = '2'; break;
					case (3): ReturnVal = '3'; break;
					case (4): ReturnVal = '4'; break;
					case (5): ReturnVal = '5'; break;
					case (6): ReturnVal = '6'; break;
					case (7): ReturnVal = '7'; break;
					case (8): ReturnVal = '8'; break;
					case (9): ReturnVal = '9'; break;
					case (10): ReturnVal = 'A'; break;
					case (11): ReturnVal = 'B'; break;
					case (12): ReturnVal = 'C'; break;
					case (13): ReturnVal = 'D'; break;
					case (14): ReturnVal = 'E'; break;
					case (15): ReturnVal = 'F'; break;
				}
				return ReturnVal;
			}

			/// <summary>
			/// Reads exactly two hex digits in either case; any other length returns 0. Each digit
			/// multiplies the running total by 16 before adding, so 1F gives 1 * 16 + 15 = 31. A
			/// character that isn't a hex digit adds nothing, so z1 gives 1.
			/// </summary>
			public static int HexToInt(string input)
			{
				int output = 0;

				if (input.Length == 2)
				{
					string processString = input.ToLower();
					for (int i = 0; i < processString.Length; i++)
					{
						char c = processString[i];
						output *= 16;

						switch (c)
						{
							case ('0'):
								output += 0;
								break;
							case ('1'):
								output += 1;
								break;
							case ('2'):
								output += 2;
								break;
							case ('3'):
								output += 3;
								break;
							case ('4'):
								output += 4;
								break;
							case ('5'):
								output += 5;
								break;
							case ('6'):
								output += 6;
								break;
							case ('7'):
								output += 7;
								break;
							case ('8'):
								output += 8;
								break;
							case ('9'):
								output += 9;
								break;
							case ('a'):
								output += 10;
								break;
							case ('b'):
								output += 11;
								break;
							case ('c'):
								output += 12;
								break;
							case ('d'):
								output += 13;
								break;
							case ('e'):
								output += 14;
								break;
							case ('f'):
								output += 15;
								break;
						}
					}
				}

				return output;
			}

			public static string ToXML(this string input, bool PerformConversion = true)
			{
				string output = input;
				if (PerformConversion)
				{
					// The order matters: '&' is escaped before '<' and '>', so "<" becomes
					// "&lt;" rather than "&amp;lt;".
					output = output.Replace("&", "&amp;");
					output = output.Replace(">", "&gt;");
					output = output.Replace("<", "&lt;");
					// '%' becomes a numeric character reference; quotes and apostrophes are left
					// as they are.
					output = output.Replace("%", "&#37;");
				}

				return output;
			}

		}


		/// <summary>
		/// Mutable point held in a PointF field; X and Y change that stored field in place, while
		/// reading Value returns a copy, so changing the copy leaves the Point as it was.
		/// </summary>
		public class Point
		{
			private System.Drawing.PointF _Value;

			public System.Drawing.PointF Value
			{
				get { return _Value; }
				set { _Value = value; }
			}

			public float X
			{
				get { return _Value.X; }
				set { _Value.X = value; }
			}

			public float Y
			{
				get { return _Value.Y; }
				set { _Value.Y = value; }
			}

			public Point() { }

			public Point(float x, float y)
			{
				_Value.X = x;
				_Value.Y = y;
			}

			/// <summary>
			/// Divides Random.Next, which is always below Int32.MaxValue, by Int32.MaxValue, so
			/// each coordinate falls in 0 up to but not including 1; each coordinate comes from its
			/// own new Random.
			/// </summary>
			public static Point Demo()
			{
				float xa = (new Random()).Next();
				xa = xa / ((float)Int32.MaxValue);

				float ya = ((new Random()).Next()) / ((float)Int32.MaxValue);

				Point rtn = new Point(xa, ya);

				return rtn;
			}

			/// <summary>
			/// Turns a point in the unit square by quarter turns, Rotation 0 to 3. With (0.2, 0.7):
			/// 1 gives (0.3, 0.2), 2 gives (0.8, 0.3) and 3 gives (0.7, 0.8). Any other Rotation is
			/// logged and leaves the point unchanged.
			/// </summary>
			public void Rotate(int Rotation)
			{
				float x = _Value.X;
				float y = _Value.Y;

				switch (Rotation)
				{
					case 0:
						//No Change
						break;
					case 1:
						x = 1.0f - _Value.Y;
						y = _Value.X;
						break;
					case 2:
						x = 1.0f - _Value.X;
						y = 1.0f - _Value.Y;
						break;
					case 3:
						x = _Value.Y;
						y = 1.0f - _Value.X;
						break;
					default:
						Debug.Output("InterfaceLayer.Point.Rotate: Invalid Rotation Specified");
						break;

				}
				_Value.X = x;
				_Value.Y = y;
			}
		
		}



		/// <summary>
		/// Holds a URL string in Value; the XML element named URL comes from UrlString, which
		/// always reads as empty and discards anything assigned to it.
		/// </summary>
		public class Url
		{
			public string Value;

			public Url() { }

			public Url(string inputUrl)
			{
				Value = inputUrl;
			}

			[XmlElement("URL")]
			public string UrlString
			{
				get { return ""; }
				set { }
			}

		}

		public class BarButtonItem : Button
		{
			public BarButtonItem(Android.Content.Context c) : base(c)
			{
			}

			public BarButtonItem(string name, string style, Android.Content.Context c = null) : base(c)
			{
			}
		}

		/// <summary>
		/// Wraps a drawable resource id, and also holds static helpers that draw the disclosure
		/// chevron and the job status icons onto a view's canvas.
		/// </summary>
		public class BuiltInImage
		{
			int _Resource;

			/// <summary>
			/// Decodes the resource again on every read, so each call returns a separate Bitmap
			/// that the caller owns; this needs ConfigMetaData.MainActivity to be set.
			/// </summary>
			public Bitmap Value
			{
				get { 
					return BitmapFactory.DecodeResource(ConfigMetaData.MainActivity.Resources, _Resource);
				}			
			}


			public BuiltInImage(int inputResource)
			{
				_Resource = inputResource;
			}


			/// <summary>
			/// Decoded on the first DrawAccessory call and reused by every later one; it is not
			/// recycled here.
			/// </summary>
			private static Bitmap accessoryBitmap = null;

			private static Paint defaultPainter;

			/// <summary>
			/// Draws the chevron against the right edge and centred vertically, in a box side tall
			/// and 0.7 × side wide that ends 0.3 × side short of the view's Right. With Right 500,
			/// Height 100 and side 40 the box is left 460, top 30, right 488, bottom 70. A null
			/// view or canvas draws nothing, and exceptions are written to the upload status log
			/// and saved instead of being thrown.
			/// </summary>
			public static void DrawAccessory(View inputView, Canvas canvas, Paint inputPainter = null)
			{
				if ((canvas == null) || (inputView == null))
					return;

				try
				{
					// When no Paint is passed, a shared anti-aliased Paint is built on first use
					// and reused after that.
					if (inputPainter == null)
					{
						if (defaultPainter == null)
							CreateDefaultPainter();

						inputPainter = defaultPainter;
					}


					if (accessoryBitmap == null)
             	       accessoryBitmap = BitmapFactory.DecodeResource(ConfigMetaData.MainActivity.Resources, Resource.Drawable.chevron);
                    float side = InterfaceLayer.VisualElements.InchesToPixels(Constants.DisclosureIndicatorHeightInches);

					RectF rect = new Android.Graphics.RectF(inputView.Right - side, (inputView.Height - side) / 2, inputView.Right - (side * 0.3f), ((inputView.Height - side) / 2) + side);
                    canvas.DrawBitmap(accessoryBitmap, null, rect, inputPainter);
				}
				catch (Exception e)
				{
					ConfigMetaData.LastUploadStatus.AddMessage("Exception: " + e.Message + ", " + e.StackTrace, "", MyMessageType.Error);
					ConfigMetaData.LastUploadStatus.Save(Constants.LogToServerFolder);
				}
			}

			private static void CreateDefaultPainter()
			{
				defaultPainter = new Android.Graphics.Paint();
				defaultPainter.AntiAlias = true;
				defaultPainter.SubpixelText = true;
                
			}

			/// <summary>
			/// Lays icons out in a 2 × 2 grid of squares half the view's height: collection top
			/// left, delivery bottom left, courtesy car top right and status bottom right. Each
			/// status icon that applies is drawn into the same square in turn (complete, ready,
			/// collected, valeted), so the last one drawn ends up on top. Every bitmap is decoded
			/// for this call and recycled right after it is drawn.
			/// </summary>
			public static void DrawIcons(Canvas canvas, View view, KeyServerJob job, Paint inputPainter, bool ShowCollectionData = false, bool ShowCarsNotHouses = false)
			{
				RectF destination;
				int ImageSize = view.Height / 2;
				Bitmap bmp = null;
				int resource = -1;

				if (job.Collection == true)
				{
					// ShowCarsNotHouses picks the lettered collection icon; otherwise the house
					// colour shows whether the job is OnSite.
					if (ShowCarsNotHouses)
					{
						resource = Resource.Drawable.icon_i_collection;
					}
					else
					{
						if (job.OnSite) resource = Resource.Drawable.house_blue; else resource = Resource.Drawable.house_white;
					}
					bmp = BitmapFactory.DecodeResource(ConfigMetaData.MainActivity.Resources, resource);
					destination = new Android.Graphics.RectF(0,0,ImageSize,ImageSize);
					canvas.DrawBitmap(bmp, null, destination, inputPainter);
					bmp.Recycle();
				}
				// Delivery uses the bottom-left square; in house mode its colour follows
				// job.Collected instead of OnSite.
				if (job.Delivery == true)
				{
					if (ShowCarsNotHouses)
					{
						resource = Resource.Drawable.icon_d_delivery;
					}
					else
					{
						if (job.Collected) resource = Resource.Drawable.goldhouse;else resource = Resource.Drawable.whitehouse;
					}
					bmp = BitmapFactory.DecodeResource(ConfigMetaData.MainActivity.Resources, resource);
					destination = new Android.Graphics.RectF(0, ImageSize, ImageSize, ImageSize * 2);
					canvas.DrawBitmap(bmp, null, destination, inputPainter);
					bmp.Recycle();
				}
				if (job.CourtesyCar == true)
				{
					bmp = BitmapFactory.DecodeResource(ConfigMetaData.MainActivity.Resources, Resource.Drawable.icon_jobCourtesyCar);
					destination = new Android.Graphics.RectF(ImageSize, 0, ImageSize * 2, ImageSize);
					canvas.DrawBitmap(bmp, null, destination, inputPainter);
					bmp.Recycle();
				}

				// With ShowCollectionData set, the bottom-right status square is left empty.
				if (ShowCollectionData)
				{
				}
				else
				{
					if (job.JobComplete == true)
					{
						bmp = BitmapFactory.DecodeResource(ConfigMetaData.MainActivity.Resources, Resource.Drawable.icon_j_complete);
						destination = new Android.Graphics.RectF(ImageSize, ImageSize, ImageSize * 2, ImageSize * 2);
						canvas.DrawBitmap(bmp, null, destination, inputPainter);
						bmp.Recycle();
					}
					if (job.Ready == true)
					{
						bmp = BitmapFactory.DecodeResource(ConfigMetaData.MainActivity.Resources, Resource.Drawable.tick);
						destination = new Android.Graphics.RectF(ImageSize, ImageSize, ImageSize * 2, ImageSize * 2);
						canvas.DrawBitmap(bmp, null, destination, inputPainter);
						bmp.Recycle();
					}
					if (job.Collected == true)
					{
						bmp = BitmapFactory.DecodeResource(ConfigMetaData.MainActivity.Resources, Resource.Drawable.icon_b_unAvailable);
						destination = new Android.Graphics.RectF(ImageSize, ImageSize, ImageSize * 2, ImageSize * 2);
						canvas.DrawBitmap(bmp, null, destination, inputPainter);
						bmp.Recycle();
					}
					// The valet icon is drawn only when the configuration keeps valeting separate
					// from QC.
					if (job.Valeted==true && ConfigMetaData.SeparateValetAndQC)
					{
						bmp = BitmapFactory.DecodeResource(ConfigMetaData.MainActivity.Resources, Resource.Drawable.icon_j_valet);
						destination = new Android.Graphics.RectF(ImageSize, ImageSize, ImageSize * 2, ImageSize * 2);
						canvas.DrawBitmap(bmp, null, destination, inputPainter);
						bmp.Recycle();
					}	
				}
			}

		}


		/// <summary>
		/// Keeps its picture as a JPEG file named by FileName under the app's personal images
		/// folder rather than in memory: assigning Value writes the file and reading Value decodes
		/// it again. FileName defaults to the creation time in Constants.ImageFilenameFormat with
		/// .jpg added.
		/// </summary>
		public class Image : IDisposable
		{
			string _FileName = DateTime.Now.ToString(Constants.ImageFilenameFormat) + ".jpg";
			string _MD5 = string.Empty;
			bool disposed = false;
			/// <summary>
			/// Size recorded when the picture was last stored; it is zero after a null store or
			/// after Dispose.
			/// </summary>
			private SizeF _Size;

			[XmlIgnore()]
			Bitmap _Thumbnail = null;

			public Image() { }

			/// <summary>
			/// Storing through Value recycles inputImage, so the caller can't draw with it
			/// afterwards.
			/// </summary>
			public Image(Bitmap inputImage)
			{
				Value = inputImage;
				_Size = new SizeF(inputImage.Width, inputImage.Height);
			}

			/// <summary>
			/// Decodes the bytes of the first plane as a compressed image; the buffer is read from
			/// its current position into an array sized to its capacity.
			/// </summary>
			public Image(Android.Media.Image inputImage)
			{
				ByteBuffer buffer = inputImage.GetPlanes()[0].Buffer;
				byte[] bytes = new byte[buffer.Capacity()];
				buffer.Get(bytes);
				Value = BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length, null);
				_Size = new SizeF(inputImage.Width, inputImage.Height);
			}

			public Image(int inputResource)
			{
				this.Value = BitmapFactory.DecodeResource(ConfigMetaData.MainActivity.Resources, inputResource);
			}

			/// <summary>
			/// Strings under 30 characters are taken as the file name of a picture already stored;
			/// longer ones are decoded from Base64 into an RGB565 bitmap and written under the
			/// default file name.
			/// </summary>
			public Image(string dataSource, bool MetaDataOnly = false)
			{
				// static Data ...
				if (dataSource.Length < 30)
				{
					_FileName = dataSource;
				}

				// BASE 64 ... (probably)
				else // Probably image Data
				{
					try
					{
						byte[] imageToProcess = Convert.FromBase64String(dataSource);

						BitmapFactory.Options opts = new BitmapFactory.Options();
						opts.InPreferredConfig = Bitmap.Config.Rgb565;
						opts.OutMimeType = "image/jpeg";

						this.Value = BitmapFactory.DecodeByteArray(imageToProcess, 0, imageToProcess.Length, opts);
					}
					catch (Exception e)
					{
						// A failed decode stores null, which leaves an empty file under FileName,
						// and the message goes to KeyServerInterface.LastError.
						this.Value = null;
						KeyServerInterface.LastError = "Image Creation: " + e.Message;
					}

				}
			}

			public Image(Url dataSource)
			{

			}

			/// <summary>
			/// Loads a picture picked through a content URI by resolving it to a file path and
			/// decoding that file; any failure, including a URI with no file path, is logged and
			/// nothing is stored.
			/// </summary>
			public Image(Android.Net.Uri dataSource)
			{
				try
				{
					string realPath = GetRealPathFromURI(dataSource);
					Java.Net.URL url = new Java.IO.File(realPath).ToURI().ToURL();
					System.IO.Stream stream = url.OpenStream();
					Value = BitmapFactory.DecodeStream(stream);
				}
				catch (Exception e)
				{
					Debug.Output("Unable to download file: " + e.Message);
				}
			}

			public void Dispose()
			{
				Dispose(true);
			}

			/// <summary>
			/// Dispose leaves the stored image file untouched.
			/// </summary>
			protected void Dispose(bool disposing)
			{
				if (!disposed)
				{
					if (disposing)
					{
						_Size = new SizeF(0, 0);
						_Thumbnail = null;
					}
				}
				disposed = true;
			}

			/// <summary>
			/// Reads the legacy "_data" column. A null return makes the file lookup throw,
			/// which the caller's catch logs.
			/// </summary>
			private string GetRealPathFromURI(Android.Net.Uri contentUri){
				String[] proj = { "_data" };
				ContentResolver cr = ConfigMetaData.MainActivity.ContentResolver;
				ICursor cursor = cr.Query(contentUri, proj, null, null, null);
				if (cursor != null && cursor.Count > 0)
				{
					cursor.MoveToFirst();
					int column_index = cursor.GetColumnIndex("_data");
					return cursor.GetString(column_index);
				}
				else return null;
			}

			public Image(Java.Net.URI dataSource)
			{

			}

			/// <summary>
			/// Works out the total turn for a camera JPEG: the angle from
			/// GetCameraRotationFromExif, or ConfigMetaData.CameraRotation when EXIF gives none,
			/// plus an amount for the device orientation, where 1 adds 90, 2 adds 270, 4 adds 180
			/// and 3 or any other value adds nothing. For EXIF 6 and orientation 1 the total is 0 +
			/// 90 = 90. Totals above 360 are passed on unchanged.
			/// </summary>
			public Image(byte[] inputBytes, int orientation)
			{
				int Rotation = GetCameraRotationFromExif(inputBytes);
				if (Rotation == -1)
				{
					Rotation = ConfigMetaData.CameraRotation;
				}

				switch (orientation)
				{

				    case (1):
					    Rotation += 90;
					    break;

				    case (2):
					    Rotation += 270;
					    break;

					case (3):
						break;

				    case (4):
					    Rotation += 180;
					    break;
				}

				BitmapFactory.Options opts = new BitmapFactory.Options();
				opts.InPreferredConfig = Bitmap.Config.Rgb565;

				// The decoded bitmap goes through Photo.RotateBitmap and then Value, which writes
				// it to disk.
				Bitmap returnedImage = BitmapFactory.DecodeByteArray(inputBytes, 0, inputBytes.Length, opts);

				Value = Photo.RotateBitmap(returnedImage, Rotation);
			}

			/// <summary>
			/// EXIF is read from a file, so the bytes are first written to FullFileName with
			/// another .jpg added, giving a name ending in .jpg.jpg. FileMode.CreateNew throws if
			/// that file already exists, and an exception before the delete below leaves the file
			/// on disk.
			/// </summary>
			public int GetCameraRotationFromExif(byte[] input)
			{

				System.IO.FileStream fs = new System.IO.FileStream(FullFileName + ".jpg", System.IO.FileMode.CreateNew);
				fs.Write(input, 0, input.Length);
				fs.Close();

				Android.Media.ExifInterface exif = new Android.Media.ExifInterface(FullFileName + ".jpg");

				// The default passed here matches none of the cases below, so a missing tag keeps
				// rotation at -1; the width is only logged.
				int orientation = exif.GetAttributeInt(Android.Media.ExifInterface.TagOrientation, 0x59);
				int xDim = exif.GetAttributeInt(Android.Media.ExifInterface.TagImageWidth, -1);

				Debug.Output("Image Width: " + xDim);

				int rotation = -1;
				switch (orientation)
				{
					case (1):
						rotation = 0;
						break;
					case (6):
						rotation = 90;
						break;
					case (3):
						rotation = 180;
						break;
					case (8):
						rotation = 270;
						break;
				}

				System.IO.File.Delete(FullFileName + ".jpg");

				Debug.Output("camera rotation: " + rotation);
				// The result is offset by -90, so EXIF normal (1) gives -90 and 6 gives 0. An
				// unknown orientation gives -1, so the caller's -1 fallback is reached.
				return rotation == -1 ? -1 : rotation - 90;
			}

			~Image()
			{
                Recycle();
			}

			public void Recycle()
			{
			}

		
			/// <summary>
			/// Builds the same path that Value and MD5 build inline: the personal folder, then
			/// Constants.ImagesFolder with its slashes removed, then FileName.
			/// </summary>
			public string FullFileName
			{
				get { string externalStorage = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
				      string folderName = System.IO.Path.Combine(externalStorage + "/", Constants.ImagesFolder.Replace("/", ""));
					  string absFileName = System.IO.Path.Combine(folderName, FileName);
					return absFileName; }
			}

			public string FileName
			{
				get { return _FileName; }
				set { _FileName = value; }
			}
			/// <summary>
			/// The serialized Value element is always empty and ignores what is read back, so XML
			/// carries the file name and MD5 rather than pixels.
			/// </summary>
			[XmlElement("Value")]
			public string ValueString
			{
				get { return ""; }
				set { }
			}
		
			[XmlIgnore()]
			public Bitmap Value
			{
				// Decodes the file again on each read, so every call returns a new Bitmap for the
				// caller to recycle, or null when the file doesn't exist. Thumbnail, Size and
				// SaveAsJpeg each pay for a full decode this way.
				get
            {
                Bitmap returnValue = null;

                string externalStorage = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                string folderName = System.IO.Path.Combine(externalStorage + "/", Constants.ImagesFolder.Replace("/", ""));
                string absFileName = System.IO.Path.Combine(folderName, FileName);
  
                if (System.IO.File.Exists(absFileName))
                {
                    returnValue = BitmapFactory.DecodeFile(absFileName);
                }
                return returnValue;
            }
				// Creates the folder if needed and overwrites the file. A non-null bitmap is
				// written as JPEG at quality 70 and then recycled, so the assignment consumes it;
				// null truncates the file to empty and sets the size to zero.
				set
				{
                    string folderName = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), Constants.ImagesFolder.Replace("/", ""));

                    if (!System.IO.Directory.Exists(folderName))
                        System.IO.Directory.CreateDirectory(folderName);

                    string absFileName = System.IO.Path.Combine(folderName, FileName);

                    System.IO.FileStream fileOut = new System.IO.FileStream(absFileName, System.IO.FileMode.Create);

                    if (value != null)
                    {
                        value.Compress(Bitmap.CompressFormat.Jpeg,70,fileOut);
                        _Size = new SizeF(value.Width, value.Height);
                        value.Recycle();
                    }
                    else
                        _Size = new SizeF(0, 0);

                    fileOut.Close();
				}
			}

			[XmlElement("MD5")]
			public string MD5
			{
				// Computed on first read from the stored file's bytes and cached as 32 uppercase
				// hex characters; a value set directly, for example by deserialization, is
				// returned as it stands. The cache isn't cleared when Value rewrites the file, and
				// a missing file makes the StreamReader throw.
				get
				{
					if (string.IsNullOrEmpty(_MD5) == true)
					{
						string externalStorage = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
						string folderName = System.IO.Path.Combine(externalStorage + "/", Constants.ImagesFolder.Replace("/", ""));
						string absFileName = System.IO.Path.Combine(folderName, FileName);

						using (System.Security.Cryptography.MD5CryptoServiceProvider x = new System.Security.Cryptography.MD5CryptoServiceProvider())
						using (System.IO.StreamReader fileReader = new System.IO.StreamReader(absFileName))
						{
							byte[] ret = x.ComputeHash(fileReader.BaseStream);
							_MD5 = Parse.ByteArrayToHexString(ret);
						}
					}
					return _MD5;
				}
				set { _MD5 = value; }
			}

			[XmlElement("Thumbnail")]

			public string ThumbnailBase64
			{
				get { return ""; }
				set { }
			}

			public Bitmap Thumbnail
			{
				// Built once from a fresh decode of Value and cached: the width is always 200 and
				// the height keeps the aspect ratio, so 1600 × 1200 gives 200 × 150. The full-size
				// decode is recycled straight away, the same cached Bitmap is handed to every
				// caller, and each read also runs GC.Collect.
				get
				{
					Bitmap returnValue = null;

					if (_Thumbnail == null)
					{
						if (Value != null)
						{
							Bitmap toProcess = Value;

							SizeF Size = new SizeF(toProcess.Width, toProcess.Height);

							SizeF Ratio = new SizeF(Size.Width / Size.Width * 200, Size.Height / Size.Width * 200);

							_Thumbnail = Bitmap.CreateScaledBitmap(toProcess, (int)Ratio.Width, (int)Ratio.Height, false);

							toProcess.Recycle();
						}
					}
					returnValue = _Thumbnail;

					GC.Collect();

					return returnValue;
				}
				// Recycles the previous thumbnail unless it is already recycled, then keeps the
				// new one; errors are logged rather than thrown.
				set
				{
                    try{
                        if (_Thumbnail != null)
                            if (!_Thumbnail.IsRecycled)
                                _Thumbnail.Recycle();

                        _Thumbnail = value;

                        System.GC.Collect();
                    }
                    catch (Exception e){
                        Debug.Output("InterfaceLayer.Image: set_Thumbnail: Error: " + e.Message);
                    }
				}
			}

			/// <summary>
			/// Reports the size recorded when the picture was last stored; reading Value here
			/// decodes the whole file.
			/// </summary>
			public SizeF Size
			{
				get
				{
					SizeF returnSize = new SizeF(0, 0);

					if (Value != null)
					{
						if (_Size == null)
							_Size = new SizeF(Value.Width, Value.Height);
					}
					returnSize = _Size;

					return returnSize;
				}
			}


			/// <summary>
			/// Re-encodes the stored picture as JPEG at Quality × 100, so the default 0.7 gives 70;
			/// a null image gives an empty array.
			/// </summary>
			public static byte[] ToByteArray(Image inputImage, float Quality = 0.7f)
			{
				byte[] imageData = new byte[0];

				if (inputImage != null)
				{
					System.IO.MemoryStream stream = new System.IO.MemoryStream();
					Android.Graphics.Bitmap imageToConvert = inputImage.Value;
					imageToConvert.Compress(Bitmap.CompressFormat.Jpeg, (int)(Quality * 100), stream);

					imageData = stream.ToArray();

					inputImage.Recycle();
				}
				return imageData;
			}

			/// <summary>
			/// Returns the stored file's bytes as single-line Base64 (NoWrap) without decoding or
			/// re-encoding them; a missing file gives an empty string. The path comes from
			/// Constants.GetFullPath rather than from FullFileName.
			/// </summary>
			public string ToBase64(float Quality = 0.7f)
			{
				string imageData = "";
				string absFileName = Constants.GetFullPath(new string[] { Constants.DocumentsFolder, Constants.ImagesFolder, _FileName }, 1);

				if (System.IO.File.Exists(absFileName))
				{
					System.IO.FileStream fs = new System.IO.FileStream(absFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);

					Byte[] byteFromFile = new byte[fs.Length];
					fs.Read(byteFromFile, 0, ((int)fs.Length));
					fs.Close();
					imageData = Android.Util.Base64.EncodeToString(byteFromFile, Android.Util.Base64Flags.NoWrap);
				}

				return imageData;
			}


			/// <summary>
			/// Any load failure is logged and gives null rather than an exception.
			/// </summary>
			public static Image FromFile(string fileName)
			{
				Image returnValue = null;
                try
                {
					Bitmap imageToProcess = BitmapFactory.DecodeFile(fileName);

					returnValue = new Image(imageToProcess);
				}
                catch (Exception e)
                {
					Debug.Output("Unable to load file: " + e.Message);
				}

				return returnValue;
			}


			/// <summary>
			/// Writes a separate copy of the stored picture to the given path, where Quality 1.0
			/// means 100, and returns what Bitmap.Compress reports.
			/// </summary>
			public bool SaveAsJpeg(string FileName, float Quality = 1.0f)
			{
				System.IO.FileStream fileOut = new System.IO.FileStream(FileName, System.IO.FileMode.Create);

				bool saved = Value.Compress(Bitmap.CompressFormat.Jpeg, (int)(Quality * 100), fileOut);
				fileOut.Close();
				return saved;

			}

			/// <summary>
			/// Removes the stored JPEG and a sidecar .xml file with the same base name, made by
			/// replacing the last four characters, so abc.jpg becomes abc.xml. Missing files are
			/// skipped.
			/// </summary>
			public void Delete()
			{
				if (string.IsNullOrEmpty(_FileName) == false)
				{
					string absFileName = Constants.GetFullPath(new string[] { Constants.DocumentsFolder, Constants.ImagesFolder, _FileName }, 1);

					if (System.IO.File.Exists(absFileName))
						System.IO.File.Delete(absFileName);

					absFileName = absFileName.Substring(0, absFileName.Length - 4) + ".xml";

					if (System.IO.File.Exists(absFileName))
						System.IO.File.Delete(absFileName);
				}

			}
	   }

		public class nfloat {
			
			
		}


		/// <summary>
		/// Float rectangle held as left, top, width and height; Right and Bottom are derived from
		/// these, so a negative width puts Right to the left of Left.
		/// </summary>
		public class Rect
		{
			float _Left=0;
			float _Top=0;
			float _Width=0;
			float _Height=0;


			public Rect() { }

			public Rect(float x, float y, float width, float height)
			{
				_Left = x;
				_Top = y;
				_Width = width;
				_Height = height;
			}

			/// <summary>
			/// Reads child elements such as
			/// &lt;Left&gt;10&lt;/Left&gt;&lt;Width&gt;50&lt;/Width&gt; one per XML.Parse call
			/// until two or fewer characters remain; tag names match in any case and unknown tags
			/// are skipped. float.Parse throws on text it can't read, and the current culture
			/// decides the decimal separator. Fields not present stay 0.
			/// </summary>
			public Rect(string data)
			{
				string parameter, output;
                List<string> Elements = new List<string>();

				if (string.IsNullOrEmpty(data) == false)
				{
					while (data.Length > 2)
					{
						data = XML.Parse(data, out parameter, out output, out Elements);
						switch (parameter.ToLower())
						{
							case ("left"):
								_Left = float.Parse(output);
								break;
							case ("top"):
								_Top = float.Parse(output);
								break;
							case ("width"):
								_Width = float.Parse(output);
								break;
							case ("height"):
								_Height = float.Parse(output);
								break;

						}
					}
				}
			}


			public RectangleF Value
			{
				get { return new RectangleF(Left, Top, Width, Height); }
			}

			public float Left
			{
				get { return _Left; }
				set { _Left = value; }
			}
			public float Top
			{
				get { return _Top; }
				set { _Top = value; }
			}
			public float Width
			{
				get { return _Width; }
				set { _Width = value; }
			}
			public float Height
			{
				get { return _Height; }
				set { _Height = value; }
			}
			public float Right
			{
				get { return _Left + _Width; }
			}
			public float Bottom
			{
				get { return _Top + _Height; }
			}


			public Point Location
			{
				get { return new Point(_Left, _Top); }
				set
				{
					_Left = value.X;
					_Top = value.Y;
				}
			}
			public SizeF Size
			{
				get { return new SizeF(_Width, _Height); }
				set
				{
					_Width = value.Width;
					_Height = value.Height;
				}
			}
			/// <summary>
			/// A zero width or height counts as empty; negative sizes do not.
			/// </summary>
			public bool IsEmpty
			{
				get { return (_Width == 0 || _Height == 0); }
			}
		}

		public class Time
		{

			public static async Task DelayAsync(int milliseconds)
			{
				await Task.Delay(milliseconds);
			}

			/// <summary>
			/// Writes the hour, a dot, and the minutes in tenths of an hour, truncated: 14:45 gives
			/// 45 / 6 = 7 and so 14.7, and 09:05 gives 09.0.
			/// </summary>
			public static string TimeToDecimalTime(DateTime inputTime)
			{
				string output = null;

				output += inputTime.ToString("HH");
				output += ".";
				output += (Convert.ToInt32(inputTime.ToString("mm")) / 6).ToString("0");

				return output;
			}

			/// <summary>
			/// Blocks the calling thread, unlike DelayAsync.
			/// </summary>
			public static void Delay(int Milliseconds)
			{
				System.Threading.Thread.Sleep(Milliseconds);
			}
		
		}

		/// <summary>
		/// Device facts and preference storage. Writes go through one static editor that SetString
		/// and SetBool create on demand; nothing reaches storage until CommitPreferences succeeds,
		/// after which the next write starts a new editor.
		/// </summary>
		public class SystemSettings
		{
			private static bool _IsPhone;
			private static bool _IsPhoneSet = false;

			/// <summary>
			/// Always Light, so Theme always picks the first colour of each pair.
			/// </summary>
			public static InterfaceLayer.Style.StyleType Style
			{
				get { return InterfaceLayer.Style.StyleType.Light; }
			}

			public static bool IsGPSAvailable
			{
				get { return true; }
			}

			public static bool IsMultitaskingSupported
			{
				get { return true; }
			}

			public static bool ShouldShowPhoneFunctions
			{
				get { return IsPhone || Constants.AlwaysShowDemoModeHelp; }
			}


			/// <summary>
			/// Asked of the telephony service once and cached; a device whose phone type is None
			/// counts as not a phone, and IsPad is simply the opposite.
			/// </summary>
			public static bool IsPhone
			{
				get
				{
					if (_IsPhoneSet == false)
					{
						_IsPhone = (ConfigMetaData.MainActivity.GetSystemService(Android.Content.Context.TelephonyService) as Android.Telephony.TelephonyManager).PhoneType != Android.Telephony.PhoneType.None;
						_IsPhoneSet = true;
                    }

					return _IsPhone;
				}
			}

			public static bool IsPad
			{
				get { return !IsPhone; }
			}

			public static string NetworkError
			{
				get { return KeyServerInterface.LastError; }
			}

			public static void ShowNetworkError(string test)
			{

			}

			static Android.Content.ISharedPreferencesEditor editor;

			/// <summary>
			/// Keys are stored as Constants.PreferencesNameHeader, a dot, then ParameterName,
			/// matching the getters. If the editor can't be created, the failure is logged and the
			/// value is dropped.
			/// </summary>
			public static void SetString(string ParameterName, string value)
			{


                    if (editor == null)
                        try
                        {
                            CreateEditor();
                        }
                        catch (Exception e)
                        {
                            Debug.Output("SetString Crapped Out");
                            Debug.Output(e.Message);
                            Debug.Output(e.StackTrace);
                        }

						if (editor != null)
							editor.PutString(Constants.PreferencesNameHeader + "." + ParameterName, value);

			}

			/// <summary>
			/// Unlike SetString, a failure while creating the editor is not caught here and reaches
			/// the caller.
			/// </summary>
			public static void SetBool(string ParameterName, bool value)
			{
				if (editor == null) 
					CreateEditor();

                editor.PutBoolean(Constants.PreferencesNameHeader + "." + ParameterName, value);
			}

			/// <summary>
			/// Gives an empty string when no preferences are loaded, but null when they are loaded
			/// and the key is absent, so callers meet both.
			/// </summary>
			public static string GetString(string ParameterName)
			{
				string returnValue = string.Empty;
				if (ConfigMetaData.Preferences != null)
				{
					returnValue = ConfigMetaData.Preferences.GetString(Constants.PreferencesNameHeader + "." + ParameterName, null);
				}
				return returnValue;
			}
			/// <summary>
			/// Missing preferences and a missing key both give false.
			/// </summary>
			public static bool GetBool(string ParameterName)
			{
				bool returnValue = false;
				if (ConfigMetaData.Preferences != null)
            						returnValue = ConfigMetaData.Preferences.GetBoolean(Constants.PreferencesNameHeader + "." + ParameterName, false); 

				return returnValue;
			}

			public static void CreateEditor()
			{
					editor = ConfigMetaData.Preferences.Edit();
			}

			public static string DeviceUserName()
			{
				return "Android Device";
			}

			public static string DeviceUniqueIdentifier()
			{
				return "Android Device";
			}

			/// <summary>
			/// Returns true only when there was a pending editor and its commit succeeded; a failed
			/// commit keeps the editor, so its changes can be committed again.
			/// </summary>
			public static bool CommitPreferences()
			{
				bool output = false;
				if(editor!=null)
				if (editor.Commit())
				{
					editor = null;
					output = true;
				}
				return output;
			}

			/// <summary>
			/// True when at least one activity answers the MEDIA_SEARCH intent with the default
			/// category; false before MainActivity exists.
			/// </summary>
			public static bool IsImageLibraryAvailable
			{
				get {
					bool returnValue = false;
					if (ConfigMetaData.MainActivity != null)
					{
						Android.Content.Intent libraryIntent = new Android.Content.Intent("android.intent.action.MEDIA_SEARCH");
						IList<Android.Content.PM.ResolveInfo> list = ConfigMetaData.MainActivity.PackageManager.QueryIntentActivities(libraryIntent, Android.Content.PM.PackageInfoFlags.MatchDefaultOnly);
						returnValue = (list != null && list.Count > 0);
					}
					return returnValue; 
				}
			}

			/// <summary>
			/// Errors from the feature check are logged and read as no camera.
			/// </summary>
			public static bool IsCameraAvailable
			{
				get
				{ 

					bool returnValue = false;
					try
					{
						if (ConfigMetaData.MainActivity.PackageManager.HasSystemFeature(Android.Content.PM.PackageManager.FeatureCamera))
						{
							returnValue = true;
						}
					}
					catch (Exception e)
					{
						ConfigMetaData.LastUploadStatus.AddMessage("Error Getting CameraAvailable: " + e.Message + ", " + e.StackTrace,"",MyMessageType.Error);
					}

				return returnValue; 
				}
			}

			public static string DeviceName()
			{
				return SystemUtils.DeviceName;
			}

			public static string OSVersion
			{
				get { return Android.OS.Build.Display; }
			}
		}

		public static class SystemUtils
		{
			public static string DeviceName
			{
				get { return Android.OS.Build.Id; }

			}

			public static string AppBuild
			{
				get { return AppBuildNumber; }
			}

			static int _BadgeNumber = 0;
			public static int BadgeNumber { get { return _BadgeNumber; } set { _BadgeNumber = value; } }


			static bool _NetworkIndicator = false;
			public static bool NetworkIndicator
			{
				get { return _NetworkIndicator; }
				set { _NetworkIndicator = value; }
			}

			static string _AppVersion = null;
			public static string AppVersion
			{
				// Cached after the first read that finds MainActivity; before that it returns
				// placeholder text and tries again on later reads.
				get {
					string returnValue = "Not Yet Gettable";
					if (_AppVersion != null)
						returnValue = _AppVersion;
					else
					{
						if (ConfigMetaData.MainActivity != null){
							returnValue = ConfigMetaData.MainActivity.PackageManager.GetPackageInfo(ConfigMetaData.MainActivity.PackageName,Android.Content.PM.PackageInfoFlags.MetaData).VersionName.ToString();
							_AppVersion = returnValue;
						}
					}
					return returnValue;
				}
			}
			/// <summary>
			/// Not cached: each read asks the package manager for the version code again.
			/// </summary>
			public static string AppBuildNumber
			{
				get
				{

					if (ConfigMetaData.MainActivity != null) return ConfigMetaData.MainActivity.PackageManager.GetPackageInfo(ConfigMetaData.MainActivity.PackageName,Android.Content.PM.PackageInfoFlags.MetaData).VersionCode.ToString(); else return "Not Yet Gettable";
				}
			}

			/// <summary>
			/// Turns &lt;br&gt; into a carriage return, then cuts out each '&lt;' to '&gt;' span,
			/// so a&lt;b&gt;c&lt;/b&gt;&lt;br&gt;d gives a, c, a carriage return, then d. Only the
			/// exact &lt;br&gt; form is converted; &lt;br/&gt; is removed like any other tag. A
			/// '&lt;' with no later '&gt;' stops the loop and stays in the result.
			/// </summary>
			public static string StripHTMLTags(string input)
			{
				string clean = input.Replace("<br>","\r");
				while (clean.Contains("<"))
				{
					int tagStart = clean.IndexOf("<");
					int tagEnd = clean.IndexOf(">", tagStart);
					if (tagEnd == -1)
						break;
					clean = clean.Substring(0, tagStart) + clean.Substring(tagEnd + 1);
				}

				return clean;
				// VERY SIMPLIFIED, Just strips everything between one instance of '<' and '>' including the brackets - maybe doesn't need to be any smarter. Just added for future proofing.
			}

			/// <summary>
			/// Tries month-first with a 12-hour clock and AM/PM, then day-first with a 24-hour
			/// clock, then a general parse, all in the current culture; the first that succeeds
			/// wins. Failure or null gives DateTime.MinValue, which FromDate and FromTime treat as
			/// no date. Text from DateTimeToString has no AM/PM, so it fails the first pattern and
			/// matches the second.
			/// </summary>
			public static DateTime StringToDateTime(this string inputDate)
			{
				DateTime returnValue = DateTime.MinValue;

				if (DateTime.TryParseExact(inputDate, "M/d/yyyy h:mm:ss tt", null, System.Globalization.DateTimeStyles.AssumeLocal, out returnValue))
				{
					return returnValue;
				}
				if (DateTime.TryParseExact(inputDate, "dd/MM/yyyy HH:mm:ss", null, System.Globalization.DateTimeStyles.AssumeLocal, out returnValue))
				{
					return returnValue;
				}

				if (DateTime.TryParse(inputDate, out returnValue))
				{
					return returnValue;
				}
				return DateTime.MinValue;
			}

			public static string DateTimeToString(DateTime inputDate)
			{
				return inputDate.ToString("dd/MM/yyyy HH:mm:ss");

			}
		}

		/// <summary>
		/// Mutable wrapper around a platform colour in Value. The float constructor maps 0 to 1
		/// onto 0 to 255 for each channel, so 0.6 gives 153.
		/// </summary>
		public class Color
		{
			public Android.Graphics.Color Value;

			public Color() { }

			public Color(int color)
			{
				Value = (Color.ColorFromInteger(color)).Value;
			}

			public Color(float r, float g, float b, float a)
			{
				{ Value.R = (byte)(r*255); }
				{ Value.G = (byte)(g*255); }
				{ Value.B = (byte)(b*255); }
				{ Value.A = (byte)(a*255); }
			}


			public static Color ColorFromFloat(float r, float g, float b, float a = 1)
			{
				Color returnValue = new Color(r, g, b, a);

				return returnValue;

			}

			public Color(string data)
			{
				string parameter, output;
				float r = 0;
				float g = 0;
				float b = 0;
				float a = 0;

				// Tag names are matched in any case, and alpha defaults to 0. The parsed
				// values are assigned to Value.
				while (data.Length > 2)
				{
					data = uk.co.RenbeFen.XML.Parse(data, out parameter, out output);
					switch (parameter.ToLower())
					{
						case ("r"):
							float.TryParse(output, out r);
							break;
						case ("g"):
							float.TryParse(output, out g);
							break;
						case ("b"):
							float.TryParse(output, out b);
							break;
						case ("a"):
							float.TryParse(output, out a);
							break;

					}
				}
				// With <R>0.5</R> the red channel becomes (byte)(0.5 × 255) = 127.
				Value = new Color(r, g, b, a).Value;
			}

			/// <summary>
			/// Divides by 256 where the float constructor multiplies by 255, so a channel of 255 is
			/// written as 0.99609375 and reads back as 254. Offset is added before the child and
			/// closing lines but not before the opening tag.
			/// </summary>
			public string ToXML(string Offset = "", string Heading = "Color")
			{
				string output = string.Empty;
				float r = Value.R / 256f;
				float g = Value.G / 256f;
				float b = Value.B / 256f;
				float a = Value.A / 256f;

				output += "<" + Heading + ">\n";
				output += Offset + "\t<R>" + r.ToString() + "</R>\n";
				output += Offset + "\t<G>" + g.ToString() + "</G>\n";
				output += Offset + "\t<B>" + b.ToString() + "</B>\n";
				output += Offset + "\t<A>" + a.ToString() + "</A>\n";
				output += Offset + "</" + Heading + ">\n";

				return output;
			}

			/// <summary>
			/// Builds the platform colour as (b, g, r), so the r argument ends up as blue and b
			/// ends up as red.
			/// </summary>
			public static Color ColorFromRGB(byte r, byte g, byte b)
			{
				Color returnValue = new Color();

				returnValue.Value = new Android.Graphics.Color(b,g,r);


				return returnValue;
			}

            /// <summary>
            /// Splits the int into bytes from the lowest up and, through ColorFromRGB's reversed
            /// order, gives red from the lowest byte, green from the second and blue from the
            /// third; the top byte is not read. 33023 gives red 255, green 128, blue 0.
            /// </summary>
            public static Color ColorFromInteger(int colour)
            {
				int inputValue = colour;
				
				int r = inputValue % 256;
				inputValue /= 256;
				
				int g = inputValue % 256;
				inputValue /= 256;


				int a = inputValue % 256;

	            Color returnValue = new Color();

				returnValue = ColorFromRGB((byte)a,(byte)g,(byte)r);

				return returnValue;
                
            }


            /// <summary>
            /// Packs the faded alpha, red, green and blue into one int, 8 bits each, and returns it
            /// as decimal text. Alpha is faded here too, unlike in FadedColour; with FadeValue 0.5
            /// a red of 200 becomes 100.
            /// </summary>
            public string ToString(float FadeValue = 1.0f)
            {
                int r =Android.Graphics.Color.GetRedComponent(Value);
                int g = Android.Graphics.Color.GetGreenComponent(Value);
                int b =Android.Graphics.Color.GetBlueComponent(Value);
                int a = Android.Graphics.Color.GetAlphaComponent(Value);

                int output;

                output = (int)(((int)(a * FadeValue)) * 256);
                output += (int)(r * FadeValue);
                output *= 256;
                output += (int)(g * FadeValue);
                output *= 256;
                output += (int)(b * FadeValue);

                return output.ToString();
            }

			/// <summary>
			/// Scales red, green and blue by FadeValue and keeps alpha, so 0.5 darkens a channel of
			/// 200 to 100 without making the colour more transparent.
			/// </summary>
			public Android.Graphics.Color FadedColour(float FadeValue = 1.0f)
			{
				float r = Android.Graphics.Color.GetRedComponent(Value);
				float g = Android.Graphics.Color.GetGreenComponent(Value);
				float b = Android.Graphics.Color.GetBlueComponent(Value);
				float a = Android.Graphics.Color.GetAlphaComponent(Value);

				r *= FadeValue;
				g *= FadeValue;
				b *= FadeValue;
				Android.Graphics.Color output = new Android.Graphics.Color((int)r, (int)g, (int)b, (int)a);
				return output;
			}

			/// <summary>
			/// Each default property returns a new instance, so changing one doesn't affect later
			/// reads.
			/// </summary>
			public static Color DefaultBackCol
			{
				get { return new Color() { Value = Android.Graphics.Color.White }; }
			}

			public static Color DefaultTextCol
			{
				get { return new Color() { Value = Android.Graphics.Color.Black }; }
			}

			public static Color DefaultDigitalClockCol
			{
				get { return new Color() { Value = Android.Graphics.Color.Black }; }
			}

			public static Color DefaultHighCol
			{
				get { return new Color() { Value = Android.Graphics.Color.Green }; }
			}

			public static Color DefaultButtonCol
			{
				get { return new Color() { Value = Android.Graphics.Color.Gray }; }
			}

			public static Color DefaultTitleCol
			{
				get { return new Color() { Value = Android.Graphics.Color.Gray }; }
			}

			public static Color DefaultSrvCol
			{
				get { return new Color() { Value = Android.Graphics.Color.Gray }; }
			}
		}

		public class XML {
		    /// <summary>
		    /// Reads the first element of InputData and returns the text after it, so callers loop
		    /// until two or fewer characters remain. For &lt;a&gt;1&lt;/a&gt;&lt;b&gt;2&lt;/b&gt;
		    /// it sets parameter to a and OutputData to 1 and returns &lt;b&gt;2&lt;/b&gt;. A
		    /// leading &lt;?xml ...?&gt; declaration is skipped. When the rest holds no '&lt;', an
		    /// empty string is returned, and any exception is reported through
		    /// KeyServerInterface.ParseException with all outputs empty.
		    /// </summary>
		    public static string Parse(string InputData, out string parameter, out string OutputData, out List<string> Elements)
		    {
			    string returnValue = string.Empty;
			    Elements = new List<string>();

			    try
			    {
				    if (!InputData.IndexOf("<").Equals(-1))
				    {
					    returnValue = InputData.Substring(InputData.IndexOf("<"));

					    if (returnValue.Substring(0,5)=="<?xml")
					    {
						    returnValue = returnValue.Substring(returnValue.IndexOf(">"));
						    returnValue = returnValue.Substring(returnValue.IndexOf("<"));
					    }
    					
					    // Chop Off Some Data
					    parameter = returnValue.Substring(0, returnValue.IndexOf(">")); // Crop "<p1></p1>" down to "<p1>"
					    returnValue = returnValue.Substring(parameter.Length + 1); // Crop "<p1></p1>" down to "</p1>"
					    parameter = parameter.Substring(1, parameter.Length - 1);	// Crop "<p1>" down to "p1"
					    string ParameterStart = "<" + parameter + ">";

					    // A tag containing '=' is taken to carry attributes: it is split on
					    // spaces, the first piece becomes the name, and each other piece, such as
					    // src=x, goes into Elements as it stands.
					    if (ParameterStart.Contains("="))
					    {
						    string[] pieces = parameter.Split(' ');
						    ParameterStart = "<" + pieces[0] + ">";
						    for(int i=1;i<pieces.Length;i++)
							    Elements.Add(pieces[i]);
							
						    parameter = pieces[0];
					    }
					
					    // A tag containing '/', such as <br/>, has no content: OutputData is empty
					    // and the rest starts after the first '>' of InputData.
					    if (ParameterStart.Contains("/"))
					    {
						    OutputData = "";
						    parameter = ParameterStart.Replace("/", "").Replace("<", "").Replace(">", "").Trim();
						    returnValue = InputData.Substring(InputData.IndexOf(">") + 1);
					    }
					    else
					    {

						    string ParameterEnd = "</" + parameter + ">";

						    // Finds the matching end tag by depth. Starting at 1, the next
						    // same-name start tag after CropLength adds one and the next end tag
						    // takes one away, and CropLength moves past whichever comes first.
						    // When neither is found the loop stops.
						    int CropLength = 0;
						    int OpenedStack = 1;
    						
						    // Finds Full Length For Parameter (incorporates additional parameters of the same name in it.
						    do {
							    //Logic A - Find Second Instance of ParameterStart
							    int nestedCloseStart = returnValue.IndexOf(ParameterStart, CropLength + 1);
							    if (nestedCloseStart.Equals(-1))
								    nestedCloseStart = returnValue.Length - 1;

							    int nestedOpenStart = returnValue.IndexOf(ParameterEnd, CropLength);
							    if (nestedOpenStart.Equals(-1))
								    nestedOpenStart = returnValue.Length - 1;

							    if (nestedCloseStart < nestedOpenStart)
							    {
								    OpenedStack++;
								    CropLength = nestedCloseStart + 1;
							    }
							    else
							    {
								    OpenedStack--;
								    CropLength = nestedOpenStart + 1;
							    }

							    if (nestedCloseStart == returnValue.Length - 1 && nestedOpenStart == returnValue.Length - 1)
							    {
								    OpenedStack = 0;
							    }
    						    
						    } while (OpenedStack > 0);
    						
						    // Do Normal Crop (discount the nested ones)
						    OutputData = returnValue.Substring(0, CropLength - 1);
						    // CropLength ends one past the start of the matching end tag, so the
						    // content is everything before that tag, and the end tag itself is
						    // then skipped.
						    returnValue = returnValue.Substring(OutputData.Length + ParameterEnd.Length);
					    }
				    }
				    else
				    {
					    returnValue = "";
					    parameter = "";
					    OutputData = "";

				    }

				    if (returnValue.IndexOf("<").Equals(-1))
				    {
					    returnValue = "";
				    }

				    InputData = "";
			    }
			    catch (Exception e)
			    {
				    KeyServerInterface.ParseException(e,"RenbeFens Own XML Handler: Parse");
				    returnValue = "";
				    parameter = "";
				    OutputData = "";
			    }

			    return returnValue;
		    }
		}

		/// <summary>
		/// Screen measurements for layout. The default display is looked up again on most reads and
		/// kept in DefaultDisplay; the DPI is measured once and cached, and every size in inches
		/// becomes pixels through it.
		/// </summary>
		public static class VisualElements
		{
			public enum UIInterfaceOrientation : int
			{
				Portrait = 0,
				LandscapeRight = 1,
				PortraitUpsideDown = 2,
				LandscapeLeft = 3,
			}

			/// <summary>
			/// Stores the display in DefaultDisplay as well as returning it; GetScreenDPI and
			/// GetScreenRect call it only for that side effect.
			/// </summary>
			private static Android.Views.Display GetDefaultDisplay()
			{
				Android.Views.IWindowManager wm = Android.App.Application.Context.GetSystemService(Android.Content.Context.WindowService).JavaCast<Android.Views.IWindowManager>();
				Android.Views.Display output = wm.DefaultDisplay;
				DefaultDisplay = output;
				return output;
			}




			private static Android.Util.DisplayMetrics GetDisplayMetrics()
			{
				Android.Util.DisplayMetrics returnValue = null;
				Android.Views.Display default_display = GetDefaultDisplay();

				returnValue = new Android.Util.DisplayMetrics();
				default_display.GetMetrics(returnValue);

				return returnValue;
			}



			static Android.Views.Display DefaultDisplay = null;
			static SizeF ScreenDPI = new SizeF(-1, -1);

			static int IconPixelsSize = -1;
			static int IconSpacingSize = -1;
			static int IconColumnCount = -1;

			/// <summary>
			/// Casts the display's Orientation value straight to UIInterfaceOrientation, so 1 reads
			/// as LandscapeRight and 3 as LandscapeLeft.
			/// </summary>
			public static InterfaceLayer.VisualElements.UIInterfaceOrientation Orientation
			{
				get
				{
					Android.Views.Display default_display = GetDefaultDisplay();
					return (InterfaceLayer.VisualElements.UIInterfaceOrientation) default_display.Orientation;
				}
			}

			public static bool IsPortrait
			{
				get { return (Orientation == InterfaceLayer.VisualElements.UIInterfaceOrientation.Portrait || Orientation == InterfaceLayer.VisualElements.UIInterfaceOrientation.PortraitUpsideDown); }
			}

			public static bool IsLandscape
			{
				get { return (Orientation == InterfaceLayer.VisualElements.UIInterfaceOrientation.LandscapeLeft || Orientation == InterfaceLayer.VisualElements.UIInterfaceOrientation.LandscapeRight); }
			}

			/// <summary>
			/// Measured on first use and reused for the rest of the process; both width and height
			/// hold the density DPI bucket rather than separate horizontal and vertical values.
			/// </summary>
			public static SizeF GetScreenDPI
			{
				get
				{
					if (ScreenDPI.Width == -1)
					{
						if (DefaultDisplay == null)
							GetDefaultDisplay();

        				Android.Util.DisplayMetrics displaysMetrics = new Android.Util.DisplayMetrics();
        				DefaultDisplay.GetMetrics(displaysMetrics);

						ScreenDPI = new SizeF((float)(int)displaysMetrics.DensityDpi, (float)(int)displaysMetrics.DensityDpi);
					}
					return ScreenDPI;
				}
			}


			public static int GetIconPixelsSize
			{
				get
				{
					CalculateMainMenuIconValues();
					return IconPixelsSize;
				}
			}

			public static int GetIconSpacingSize
			{
				get
				{
					CalculateMainMenuIconValues();
					return IconSpacingSize;
				}
			}

			public static int GetIconColumnCount
			{
				get
				{
					CalculateMainMenuIconValues();
					return IconColumnCount;
				}
			}

			/// <summary>
			/// Truncates inches × DPI: 0.3 inches at 320 DPI gives 96 pixels.
			/// </summary>
			public static int InchesToPixels(this float inches)
			{
				return (int)(inches * GetScreenDPI.Height);
			}

			/// <summary>
			/// Recomputed on every read of the three icon properties. Icons of 0.5 inches at 320
			/// DPI are 160 px; on a 1080 px wide screen the minimum pitch is 200, so 1080 / 200 =
			/// 5.4 rounds to 5 columns, leaving 1080 − 800 = 280 px shared among 6 gaps of about 47
			/// px each.
			/// </summary>
			private static void CalculateMainMenuIconValues()
			{
				IconPixelsSize = VisualElements.InchesToPixels(Constants.MenuIconSizeInches);


				float screenWidth = GetScreenRect.Width;
				float minimumSpacing = IconPixelsSize * 1.25f;

				IconColumnCount = Convert.ToInt32(screenWidth / minimumSpacing);

				float leftoverSpacing = screenWidth - (IconPixelsSize * IconColumnCount);

				IconSpacingSize = Convert.ToInt32(leftoverSpacing / (IconColumnCount + 1));
				
			}

			/// <summary>
			/// The origin stays at 0,0; only the size comes from the display.
			/// </summary>
			public static RectangleF GetScreenRect
			{
				get
				{
					RectangleF output = new RectangleF();

					if (DefaultDisplay == null)
						GetDefaultDisplay();  

					Android.Graphics.Point screenSize = new Android.Graphics.Point();

					DefaultDisplay.GetSize(screenSize);
					output.Width = screenSize.X;
					output.Height = screenSize.Y;

					return output;
				}
			}

			/// <summary>
			/// Looks up the system status_bar_height dimension and gives 0 when the platform
			/// doesn't define it.
			/// </summary>
			public static float StatusBarHeight
			{
				get
				{
					int result = 0;
					int resourceId = Android.Content.Res.Resources.System.GetIdentifier("status_bar_height", "dimen", "android");
					if (resourceId > 0)
						result = Android.Content.Res.Resources.System.GetDimensionPixelSize(resourceId);

					return result;
				}
			}
			public static float TitleBarHeight
			{
				get
				{
					float output = 44;
					return output;
				}
			}

			public static float TabBarHeight
			{
				get { return 32; }
			}


			private static int _MainMenuBackgroundResource = -1;

			/// <summary>
			/// Picks a background by the longer screen side, with 480, 960, 1024, 1136 and 1280 as
			/// upper limits and anything longer using the last resource. It scales that image to a
			/// square of that side and crops the screen-sized top-left part, so a 1080 × 1920
			/// screen is scaled to 1920 × 1920 and cropped to 1080 × 1920. The intermediate bitmaps
			/// are recycled, and the caller owns the result.
			/// </summary>
			public static Android.Graphics.Bitmap GetMainMenuBackground()
			{
				RectangleF screen = GetScreenRect;
				int maximumScreenDimension = Convert.ToInt32(Math.Max(screen.Width, screen.Height));

				if (maximumScreenDimension <= 480) { _MainMenuBackgroundResource = Resource.Drawable.background; }
				else if (maximumScreenDimension <= 960) { _MainMenuBackgroundResource = Resource.Drawable.background1920w; }
				else if (maximumScreenDimension <= 1024) { _MainMenuBackgroundResource = Resource.Drawable.background1920w640h; }
				else if (maximumScreenDimension <= 1136) { _MainMenuBackgroundResource = Resource.Drawable.background1920w750h; }
				else if (maximumScreenDimension <= 1280) { _MainMenuBackgroundResource = Resource.Drawable.background1920w720h; }
				else _MainMenuBackgroundResource = Resource.Drawable.background2048w;


				BitmapFactory.Options opts = new BitmapFactory.Options();
				opts.InPreferredConfig = Bitmap.Config.Rgb565;

				Bitmap returnValue = BitmapFactory.DecodeResource(ConfigMetaData.MainActivity.Resources, _MainMenuBackgroundResource, opts);

				Bitmap scaledImage = Bitmap.CreateScaledBitmap(returnValue, maximumScreenDimension, maximumScreenDimension, true);

				Bitmap toReturn;

                if (returnValue.Height < GetScreenRect.Height)
                    toReturn = Android.Graphics.Bitmap.CreateBitmap(scaledImage, 0, 0, (int)screen.Width, (int)screen.Height);
                else
                    toReturn = Bitmap.CreateBitmap(scaledImage, 0, 0, (int)screen.Width, (int)screen.Height);

                scaledImage.Recycle();
				returnValue.Recycle();

				return toReturn;
			}
		}


		public class Section
		{
			public static Android.Dialog.Section NewSection(string Header = null, string Footer = null)
			{
				Android.Dialog.Section returnValue = null;

				returnValue = new Android.Dialog.Section(Header, Footer);

				return returnValue;
			}
			public static Android.Dialog.Section NewSection(object Header, object Footer = null)
			{
				Android.Dialog.Section returnValue = new Android.Dialog.Section(Header, Footer);

				return returnValue;
			}
		}

		public class RootElement
		{
			public static Android.Dialog.RootElement NewRootElement(string header = "")
			{
				Android.Dialog.RootElement returnValue = new Android.Dialog.RootElement(header);

				return returnValue;
			}
		}

		public class ListView
		{
			public static Android.Widget.ListView NewListView(Android.Content.Context c)
			{
				Android.Widget.ListView returnValue = new Android.Widget.ListView(c);

				returnValue.SetBackgroundColor(Android.Graphics.Color.White);

				return returnValue;
			}
		}


		/// <summary>
		/// Looks up named colour pairs; the style's underlying value (Light 0, Dark 1) picks which
		/// colour of the pair is used.
		/// </summary>
		public class Theme
		{

			/// <summary>
			/// ThemeColorFromName throws for an unknown name, so an unknown name raises an
			/// exception here instead of giving null.
			/// </summary>
			public static Color ColorFromName(string colourName)
			{
				ThemeColor toReturn = ThemeColorFromName(colourName);
				Color returnValue = null;
				if (toReturn != null)
				returnValue = toReturn.Colors[SystemSettings.Style.GetHashCode()];
		
				return returnValue;
			}

			/// <summary>
			/// Each entry holds its Light colour first and its Dark colour second; names are
			/// matched exactly, case included, and the first match wins.
			/// </summary>
			static ThemeColor[] ThemeColours = new ThemeColor[]
			{
				new ThemeColor("SectionTopLine", new Color[] {new Color(0.6f, 0.6f, 0.62f, 1.00f), new Color(0.4f, 0.4f, 0.38f, 1.00f)} ),
					new ThemeColor("SectionBackground", new Color[] {new Color(0.78f, 0.78f, 0.8f, 1.00f), new Color(0.22f, 0.22f, 0.2f, 1.00f)} ),
					new ThemeColor("SectionText", new Color[] {new Color(0.01f, 0.01f, 0.01f, 1.00f), new Color(0.99f, 0.99f, 0.99f, 1.00f)} ),
					new ThemeColor("TextElementBackground", new Color[] {new Color(1.0f, 1.0f, 1.0f, 1.00f), new Color(0.00f, 0.00f, 0.00f, 1.00f)} ),
					new ThemeColor("TextElementCaption", new Color[] {new Color(0.00f, 0.00f, 0.00f, 1.00f), new Color(1.0f, 1.0f, 1.0f, 1.00f)} ),
					new ThemeColor("TextElementValue", new Color[] {new Color(0f, 0.33f, 1f, 1.00f), new Color(0f, 0.22f, 0.80f, 1.00f)} ),
					new ThemeColor("TextElementContactAcceptableBackground", new Color[] {new Color(0.70f, 1.0f, 0.70f, 1.00f), new Color(0.70f, 1.0f, 0.70f, 1.00f)} ),
					new ThemeColor("TextElementContactUnacceptableBackground", new Color[] {new Color(1.0f, 0.7f, 0.7f, 1.00f), new Color(1.0f, 0.7f, 0.7f, 1.00f)} ),
					new ThemeColor("TextElementOverdueCaption", new Color[] {new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 1f)} ),
					new ThemeColor("TextElementFVRICCaption", new Color[] {new Color(1f, 0f, 0f, 1f), new Color(1f, 0f, 0f, 1f)} ),
					new ThemeColor("TextElementVIPMessageValue", new Color[] {new Color(1f, 0.2f, 0.2f, 1f), new Color(1f, 0.2f, 0.2f, 1f)} ),
					new ThemeColor("TextElementOverdueBackground", new Color[] {new Color(1f, 0f, 0f, 1f), new Color(1f, 0f, 0f, 1f)} ),
			};

			public static ThemeColor ThemeColorFromName(string colourName)
			{
				ThemeColor returnValue = null;
				for (int i=0;i<ThemeColours.Length;i++)
					if (ThemeColours[i].Name == colourName)
						{ 
						returnValue = ThemeColours[i];
						break;
					}

				if (returnValue == null)
					throw new Exception("Theme.ThemeColorFromName: Requested Theme Colour Not Found: " + colourName);

				return returnValue;
			}

			public static Color ColorFromThemeColor(ThemeColor themeColor)
			{

				return ColorFromThemeColor(themeColor, InterfaceLayer.SystemSettings.Style);
			}

			/// <summary>
			/// A null themeColor gives null; otherwise the enum's hash code, which for an int-based
			/// enum is its value, indexes Colors.
			/// </summary>
			public static Color ColorFromThemeColor(ThemeColor themeColor, InterfaceLayer.Style.StyleType styleType)
			{
				Color returnValue = null;
				if (themeColor != null)
						returnValue = themeColor.Colors[styleType.GetHashCode()];

				return returnValue;
			}
		}


		public class ThemeColor{

			public ThemeColor(string name,Color[] colors)
			{
				Name = name;
				Colors = colors;
			}

            public string Name
			{
				get;
				set;
			}
			public Color[] Colors
			{
				get;
				set;
			}
		}


		/// <summary>
		/// Gives an activity a ProgressToast for showing status messages.
		/// </summary>
		public class Navigation
		{
			public ProgressToast Progress;

			public Navigation(Android.App.Activity a)
			{
				Progress = new ProgressToast(a);
			}

			public class ProgressToast
			{
				
				public Android.App.Activity ThisActivity;
				public Android.Content.Context ThisContext;



				public ProgressToast(Android.App.Activity a)
				{
					ThisActivity = a;
					ThisContext = a.ApplicationContext;
				}

				public float Progress { get; set; }

				string _Caption = string.Empty;
				/// <summary>
				/// Every assignment shows a short toast with the new text on the activity's UI
				/// thread, so it can be set from a background thread; assigning the same text twice
				/// shows it twice. Progress is stored but never shown.
				/// </summary>
				public string Caption {
					get { return _Caption; }
					set { _Caption = value;

						ThisActivity.RunOnUiThread(() =>
						{
							Android.Widget.Toast showError = Android.Widget.Toast.MakeText(ThisActivity, value, Android.Widget.ToastLength.Short);
							showError.Show();
						});
					}
				}

				public void ShowAsync(bool animate = true)
				{
				}

				public void HideAsync(bool animate = true)
				{
				}
			}
		}

}
